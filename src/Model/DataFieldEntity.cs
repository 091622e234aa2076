/*
 * Holds the metadata of one table column as plain get/set properties over private fields, with no
 * validation or change notification. The System.ComponentModel attributes only steer how a
 * property grid shows each property: Category groups it, Description supplies its help text, and
 * Browsable(false) hides ID, Guid, DBID and TBID entirely.
 */
using System;
using System.ComponentModel;
using DevelopHelper.Base;

namespace DevelopHelper.Model
{
    /// <summary>
    /// ID overrides the EntityBase member, so code holding the base type reads and writes _ID here.
    /// </summary>
    public class DataFieldEntity : EntityBase
    {
        #region Fields

        /// <summary>
        /// Unset fields keep language defaults: zero numbers, false flags, null strings and an
        /// empty Guid.
        /// </summary>
        private int _ID;
        private Guid _Guid;
        private int _DBID;
        private int _TBID;
        private bool _IsIncluded;
        private string _Name;
        private string _Nickname;
        private int _FieldIndex;
        private string _FieldType;
        private int _FieldLen;
        private bool _IsPrimaryKey;
        private string _FieldRemark;
        private string _FieldColumnDef;
        private bool _FieldNullable;
        #endregion//end Fields
        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// 
        [Description("默认构造函数")]
        public DataFieldEntity()
        {

        }
        /// <summary>
        /// 对象编号
        /// </summary>
        /// 
        [Category("基本信息"),Description("字段编号"), ReadOnly(true), Browsable(false)]
        public override int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// ReadOnly(true) only stops editing in a property grid; the public setter still lets code
        /// assign any value.
        /// </summary>
        [ReadOnly(true), Description("全球唯一标识"), Browsable(false)]
        public Guid Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }
        [ReadOnly(true), Description("数据库编号"), Category("基本信息"), Browsable(false)]
        public int DBID
        {
            get { return _DBID; }
            set { _DBID = value; }
        }

        /// <summary>
        /// DBID and TBID are plain numbers; nothing here checks that they match a real database or
        /// table.
        /// </summary>
        [ReadOnly(true), Description("数据表编号"), Category("基本信息"), Browsable(false)]
        public int TBID
        {
            get { return _TBID; }
            set { _TBID = value; }
        }

        [Category("基本信息"),Description("字段名称")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Nickname is independent of Name and stays null until assigned; it is never derived from
        /// Name.
        /// </summary>
        [Category("基本信息"),Description("字段别名,用于参加代码生成")]
        public string Nickname
        {
            get { return _Nickname; }
            set { _Nickname = value; }
        }
        #region 扩展属性

        [Description("是否参与生成"), Category("配置信息")]
        public bool IsIncluded
        {
            get { return _IsIncluded; }
            set { _IsIncluded = value; }
        }
        #region 详细信息

        /// <summary>
        /// FieldIndex is stored as given, with no check for duplicates or gaps among fields.
        /// </summary>
        [Category("详细信息"),Description("字段索引")]
        public int FieldIndex
        {
            get { return _FieldIndex; }
            set { _FieldIndex = value; }
        }
        [Category("详细信息"),Description("字段类型")]
        public string FieldType
        {
            get { return _FieldType; }
            set { _FieldType = value; }
        }
        [Category("详细信息"),Description("字段长度")]
        public int FieldLen
        {
            get { return _FieldLen; }
            set { _FieldLen = value; }
        }
        [Category("详细信息"), Description("字段备注,说明")]
        public string FieldRemark
        {
            get { return _FieldRemark; }
            set { _FieldRemark = value; }
        }
        /// <summary>
        /// The default value is kept as raw text and is never parsed or checked against FieldType.
        /// </summary>
        [Description("字段默认值"), Category("详细信息")]
        public string FieldColumnDef
        {
            get { return _FieldColumnDef; }
            set { _FieldColumnDef = value; }
        }
        [Category("详细信息"),Description("字段可空")]
        public bool FieldNullable
        {
            get { return _FieldNullable; }
            set { _FieldNullable = value; }
        }
        [Description("是否主键"), Category("详细信息")]
        public bool IsPrimaryKey
        {
            get { return _IsPrimaryKey; }
            set { _IsPrimaryKey = value; }
        }
        #endregion
        #endregion
    }

}
