/*
 * Describes one table entry. DataTableDAL maps its six properties to the columns of the SQLite
 * table DataTableEntity, and the component-model attributes control how an editor shows them.
 */
using System;
using DevelopHelper.Base;

namespace DevelopHelper.Model
{
	/// <summary>
	/// 数据实体类:A_数据表
	/// </summary>
	public class DataTableEntity : EntityBase
	{
		#region Property
		/// <summary>
		/// Overrides ID from EntityBase. DataTableDAL.Insert does not write it and returns the new
		/// row id instead, while Update and Delete select the row by it.
		/// </summary>
		private int _ID;
		/// <summary>
		/// 自动编号，主键
		/// </summary>
        [System.ComponentModel.Description("数据表编号")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("基本信息")]
        [System.ComponentModel.Browsable(false)]
        public override int ID
		{ 
			 get { return _ID;}
			 set { _ID = value;}
		}
		
		private Guid _Guid;
		/// <summary>
		/// 唯一标识
		/// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("全球唯一标识")]
        [System.ComponentModel.ReadOnly(true)]
        public Guid Guid
		{ 
			 get { return _Guid;}
			 set { _Guid = value;}
		}
        
		/// <summary>
		/// DataTableDAL.Select(string) and SelectTable filter on this value; it is hidden and
		/// read-only in the editor.
		/// </summary>
		private int _DBID;
		/// <summary>
		/// 数据库ID
		/// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("基本信息")]
        [System.ComponentModel.Description("数据库编号")]
        public int DBID
		{ 
			 get { return _DBID;}
			 set { _DBID = value;}
		}
		
		private string _Name;
		/// <summary>
		/// 表名称
		/// </summary>
        [System.ComponentModel.Category("基本信息")]
        [System.ComponentModel.Description("表名称")]
        public string Name
		{ 
			 get { return _Name;}
			 set { _Name = value;}
		}
		
		/// <summary>
		/// SelectTable reads this value back under the column name alias.
		/// </summary>
		private string _Nickname;
		/// <summary>
		/// 表别名,用于参加代码生成
		/// </summary>
        [System.ComponentModel.Category("基本信息")]
        [System.ComponentModel.Description("表别名,用于参加代码生成")]
        public string Nickname
		{ 
			 get { return _Nickname;}
			 set { _Nickname = value;}
		}
		
		
		private bool _IsIncluded;
		/// <summary>
		/// 是否参加生成
		/// </summary>
        [System.ComponentModel.Description("是否参与生成")]
        [System.ComponentModel.Category("配置信息")]
        public bool IsIncluded
		{ 
			 get { return _IsIncluded;}
			 set { _IsIncluded = value;}
		}
		
		#endregion
		#region System.Object Method
		/// <summary>
		/// 重写ToString()方法
		/// </summary>
		public override string ToString()
		{
			// Guid is left out of the text, and IsIncluded prints as True or False.
			return String.Format("ID={0},DBID={1},Name={2},Nickname={3},IsIncluded={4}",ID,DBID,Name,Nickname,IsIncluded);
		}
		#endregion

        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        [System.ComponentModel.Description("默认构造函数")]
        public DataTableEntity()
        { }
        #endregion
    }
}
