using System;
using DevelopHelper.Base;
using System.ComponentModel;

namespace DevelopHelper.Model {

    /// <summary>	
	///[DefaultProperty("Nickname")]表示默认展示的属性
    /// </summary>	
    [Serializable()]
    [DefaultProperty("Nickname")]
    public class TemplateEntity : EntityBase {
        #region		Model Propertys
        /// <summary>
        /// 模板编号
        /// </summary>
        [Description("模板编号")]
        [Category("基本信息")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override int ID { get; set; }

        /// <summary>
        /// 项目编号
        /// </summary>
        [Category("基本信息")]
        [Browsable(false)]
        [Description("项目编号")]
        [ReadOnly(true)]
        public int ProjID { get; set; }
        /// <summary>
        /// 全球唯一标识
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        [Description("全球唯一标识")]
        public Guid Guid { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        [Description("模板名称")]
        [Category("基本信息")]
        public string Name { get; set; }
        /// <summary>
        /// 模板别名
        /// </summary>
        [Description("模板别名,用于参加代码生成")]
        [Category("基本信息")]
        public string Nickname { get; set; }
        /// <summary>
        /// 模板句子
        /// </summary>
        [Category("详细信息")]
        [Browsable(false)]
        [Description("模板内容")]
        public string Text { get; set; }
        /// <summary>
        /// 文件的路径
        /// </summary>
        [Category("配置信息")]
        [Description("生成文件所在的目录")]
        public string FilePath { get; set; }
        /// <summary>
        /// 是否参与生成
        /// </summary>
        [Description("是否参与生成")]
        [Category("配置信息")]
        public bool IsIncluded { get; set; }
        /// <summary>
        /// 是否是一次性生成
        /// </summary>
        [Category("配置信息")]
        [DefaultValue(false)]
        [Description("是否仅只生成一次")]
        public bool IsCreateOnce { get; set; }
        /// <summary>
        /// 生成的扩展名
        /// </summary>
        [DefaultValue(".cs")]
        [Description("生成文件的扩展名")]
        [Category("配置信息")]
        public string Extension { get; set; }
        #endregion		
    }
}
