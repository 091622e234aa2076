/*
 * Holds one database server entry as plain properties. System.ComponentModel attributes group,
 * describe, hide or lock each property when it is shown in a property grid. Text builds a short
 * connection string from three of the properties.
 */
using System;
using System.ComponentModel;
using DevelopHelper.Base;

namespace DevelopHelper.Model {
    /// <summary>
    /// 数据库服务器(上一级为项目)
    /// </summary>
    public class DataServerEntity : EntityBase {
        /// <summary>
        /// Backing fields with no checks; every setter stores its value as given.
        /// </summary>
        private int _ID;
        private Guid _Guid;
        private bool _IsIncluded;
        private string _Name;
        private string _Nickname;
        private int _SlnID;
        private string _UserName;
        private string _UserPass;
        private string _ServerName;
        private bool _IsFirstConnection;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        [Description("默认构造函数")]
        public DataServerEntity() {
        }

        /// <summary>
        /// 服务器编号
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        [Category("基本信息")]
        [Description("服务器编号")]
        public override int ID {
            // ID, SlnID and Guid are Browsable(false), so a property grid hides them, and
            // ReadOnly(true) wherever they are shown.
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// 解决方案编号
        /// </summary>
        [Description("解决方案编号")]
        [ReadOnly(true)]
        [Browsable(false)]
        public int SlnID {
            get { return _SlnID; }
            set { _SlnID = value; }
        }

        /// <summary>
        /// 全球唯一标识
        /// </summary>
        [ReadOnly(true)]
        [Description("全球唯一标识")]
        [Browsable(false)]
        public Guid Guid {
            get { return _Guid; }
            set { _Guid = value; }
        }

        /// <summary>
        /// 服务器别名,用于参加代码生成
        /// </summary>
        [Category("基本信息")]
        [Description("服务器别名,用于参加代码生成")]
        public string Nickname {
            get { return _Nickname; }
            set { _Nickname = value; }
        }

        /// <summary>
        /// 是否参与生成
        /// </summary>
        [Category("配置信息")]
        [Description("是否参与生成")]
        public bool IsIncluded {
            // IsIncluded and IsFirstConnection start as false, and nothing in this class reads
            // them.
            get { return _IsIncluded; }
            set { _IsIncluded = value; }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        [Description("用户名")]
        [Category("详细信息")]
        public string UserName {
            get { return _UserName; }
            set { _UserName = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        [Category("详细信息")]
        [Description("密码")]
        public string UserPass {
            // Kept as plain text and copied into Text unchanged.
            get { return _UserPass; }
            set { _UserPass = value; }
        }

        /// <summary>
        /// 数据库名称
        /// </summary>
        [Category("详细信息")]
        [Description("数据库名称")]
        public string Name {
            // Text does not use Name, so the string it builds names no database.
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// 服务器名称
        /// </summary>
        [Category("详细信息")]
        [Description("服务器名称")]
        public string ServerName {
            get { return _ServerName; }
            set { _ServerName = value; }
        }

        /// <summary>
        /// 是否是首次连接到数据库,
        /// 如果是的话程序将从远程数据库读取相关信息并保存到本数据库,以方便离线使用 
        /// </summary>
        [Category("配置信息")]
        [Description("是否是首次连接到数据库,\r\n如果是的话程序将从远程数据库读取相关信息并保存到本数据库,以方便离线使用")]
        public bool IsFirstConnection {
            get { return _IsFirstConnection; }
            set { _IsFirstConnection = value; }
        }

        /// <summary>
        /// 简写的连接字符串
        /// </summary>
        [ReadOnly(true)]
        [Category("配置信息")]
        [Description("简写的连接字符串")]
        public string Text {
            // Computed on each read, with no setter. With UserName sa, UserPass x and ServerName
            // db1 it gives uid=sa;pwd=x;server=db1;Connect Timeout=30, and a null value formats as
            // empty, for example pwd=;.
            get {
                return string.Format("uid={0};pwd={1};server={2};Connect Timeout=30", UserName, UserPass, ServerName);
            }
        }
    }
}
