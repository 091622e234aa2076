/*
 * Serializable plain container for one named text item split into begin, middle and end parts,
 * with numeric ID, ParentID and SeqNo; every property reads and writes its field with no checks.
 */
using System;
namespace DevelopHelper.Model
{
    [Serializable]
    public class DynamicEntity
    {
        #region Fields

        private int _id;
        private string _name;
        private string _nickname;
        private string _description;
        private string _begintext;
        private string _middletext;
        private string _endtext;
        /// <summary>
        /// A new instance starts with ParentID 0 and SeqNo 1 rather than both zero.
        /// </summary>
        private int _parentid = 0;
        private int _seqno = 1;

        #endregion//end Fields

        public DynamicEntity()
        {
        }
        /// <summary>
        /// Unlike the other entities this class does not derive from EntityBase, so ID is an
        /// ordinary property, not an override.
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string BeginText
        {
            get { return _begintext; }
            set { _begintext = value; }
        }
        public string MiddleText
        {
            get { return _middletext; }
            set { _middletext = value; }
        }
        public string EndText
        {
            get { return _endtext; }
            set { _endtext = value; }
        }
        /// <summary>
        /// ParentID and SeqNo are only stored; nothing here links instances or keeps sequence
        /// numbers unique.
        /// </summary>
        public int ParentID
        {
            get { return _parentid; }
            set { _parentid = value; }
        }
        public int SeqNo
        {
            get { return _seqno; }
            set { _seqno = value; }
        }
    }
}
