/*
 * Describes a solution for display and editing in a property grid. The attributes group Name under
 * basic information and Nickname and IsIncluded under configuration. They also hide ID and Guid
 * from the grid and make Nickname the property selected first.
 */
using System;
using System.ComponentModel;
using DevelopHelper.Base;

namespace DevelopHelper.Model
{
    /// <summary>
    /// 解决方案实体类
    /// </summary>
    [Serializable]
    [DefaultPropertyAttribute("Nickname")]
    public class SolutionEntity: EntityBase
    {
        #region 属性

        /// <summary>
        /// The ID override reads and writes this field, so an ID set through SolutionEntity is not
        /// stored in the base class field.
        /// </summary>
        private int _id;
        /// <summary>
        /// 编号
        /// </summary>
        [Category("基本信息")]
        [ReadOnly(true)]
        [Browsable(false)]
        [Description("解决方案编号")]
        override public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Starts as Guid.Empty until a caller assigns one; the grid hides it, so it cannot be
        /// edited there.
        /// </summary>
        private Guid _guid =Guid.Empty;
        /// <summary>
        /// 全球唯一 标识
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [Description("全球唯一标识")]
        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        
        private string _name;
        /// <summary>
        /// 解决方案名称
        /// </summary>
        [Category("基本信息")]
        [Description("解决方案名称")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _nickname;
        /// <summary>
        /// 解决方案昵称
        /// </summary>
        [Category("配置信息")]
        [Description("解决方案昵称")]
        public string Nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }	

        /// <summary>
        /// Defaults to false until set; because the class is Serializable, this field is serialized
        /// along with the others.
        /// </summary>
        private bool _isIncluded;
        /// <summary>
        /// 是否参与生成
        /// </summary>
        [Category("配置信息")]        
        [Description("是否参与生成")]
        public bool IsIncluded
        {
            get { return _isIncluded; }
            set { _isIncluded = value; }
        }

        #endregion

    }
}
