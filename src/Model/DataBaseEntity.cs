/*
 * Describes one database entry for code generation, with attributes that shape how a
 * PropertyGrid-style editor shows it. Serializable marks it for .NET serialization, and
 * DefaultProperty makes Nickname the property selected first in such an editor.
 */
using System;
using HyLis.Common;
using DevelopHelper.Base;

namespace DevelopHelper.Model
{
    /// <summary>
    /// A_数据库实体类
    /// </summary>
    [Serializable]
    [System.ComponentModel.DefaultProperty("Nickname")]
    public class DataBaseEntity : EntityBase
    {
        #region Property
        /// <summary>
        /// Overrides ID from EntityBase. Browsable(false) hides it from the property editor, as it
        /// does for Guid and ServerID.
        /// </summary>
        private int _ID;
        /// <summary>
        /// 自动编号，主键
        /// </summary>
        [System.ComponentModel.Description("数据库编号")]
        [System.ComponentModel.Category("基本信息")]
        [System.ComponentModel.Browsable(false)]
        public override int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Guid is both hidden and marked read-only, so the editor cannot change it even where it
        /// is shown.
        /// </summary>
        private Guid _Guid;
        /// <summary>
        /// 全球唯一标识
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Description("全球唯一标识")]
        public Guid Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }

        /// <summary>
        /// Shown under the configuration category; the value is only stored here, and nothing in
        /// this class acts on it.
        /// </summary>
        private bool _IsIncluded;
        /// <summary>
        /// 是否参加生成
        /// </summary>
        [System.ComponentModel.Category("配置信息")]
        [System.ComponentModel.Description("是否参与生成")]
        public bool IsIncluded
        {
            get { return _IsIncluded; }
            set { _IsIncluded = value; }
        }
        private int _ServerID;
        /// <summary>
        /// 服务器编号
        /// </summary>
        [System.ComponentModel.Description("服务器编号")]
        [System.ComponentModel.Category("基本信息")]
        [System.ComponentModel.Browsable(false)]
        public int ServerID
        {
            get { return _ServerID; }
            set { _ServerID = value; }
        }

        /// <summary>
        /// Name and Nickname are the only browsable text properties; the description of Nickname
        /// marks it as the name used in code generation.
        /// </summary>
        private string _Name;
        /// <summary>
        /// 数据库名称
        /// </summary>
        [System.ComponentModel.Description("数据库名称")]
        [System.ComponentModel.Category("基本信息")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Nickname;
        /// <summary>
        /// 数据库别名
        /// </summary>
        [System.ComponentModel.Category("基本信息")]
        [System.ComponentModel.Description("数据库别名,用于参加代码生成")]
        public string Nickname
        {
            get { return _Nickname; }
            set { _Nickname = value; }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        [System.ComponentModel.Description("默认构造函数")]
        public DataBaseEntity()
        { }
        #endregion
    }
}
