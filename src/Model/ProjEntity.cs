/*
 * Holds one project entry, with identity numbers, a name, a nickname, an output path and an
 * inclusion flag, as plain properties shown in a property grid.
 */
using System;
using System.ComponentModel;
using DevelopHelper.Base;

namespace DevelopHelper.Model
{
    [Serializable]
    [DefaultProperty("Nickname")]
    public class ProjEntity : EntityBase
    {
        #region Fields

        private int _ID;
        /// <summary>
        /// SlnID is a bare number tying the project to a solution; it is not validated.
        /// </summary>
        private int _SlnID;
        private Guid _Guid;
        private string _Name;

        private string _Nickname;
        /// <summary>
        /// Path is kept exactly as assigned, with no normalising or existence check.
        /// </summary>
        private string _Path;
        private bool _IsIncluded;


        #endregion
        /// <summary>
        /// 对象编号
        /// </summary>
        /// 
        [Description("项目编号")]
        [Category("基本信息"), ReadOnly(true), Browsable(false)]
        public override int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        [Browsable(false)]
        [ReadOnly(true)]
        [Description("解决方案编号")]
        [Category("基本信息")]
        public int SlnID
        {
            get { return _SlnID; }
            set { _SlnID = value; }
        }

        /// <summary>
        /// Guid has no Category, but Browsable(false) keeps it out of the grid regardless.
        /// </summary>
        [Description("全球唯一标识")]
        [ReadOnly(true), Browsable(false)]
        public Guid Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }

        [Description("项目名称")]
        [Category("基本信息")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        #region 扩展属性

        [Category("配置信息")
        , Description("项目昵称")]
        public string Nickname
        {
            get { return _Nickname; }
            set { _Nickname = value; }
        }
        [Category("配置信息")
        , Description("生成路径 ")]
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }
        [Description("是否参与生成")]
        [Category("配置信息")]
        public bool IsIncluded
        {
            // A new instance reports false until this is set.
            get { return _IsIncluded; }
            set { _IsIncluded = value; }
        }
        #endregion
    }

}
