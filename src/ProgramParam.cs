using System;

namespace DevelopHelper
{
    /// <summary>
    /// 程序参数结构
    /// </summary>
    public struct ProgramParam
    {
        /// <summary>
        /// 程序编码
        /// </summary>
        public String ProgramNo;
        /// <summary>
        /// 程序名称
        /// </summary>
        public String ProgramName;
        /// <summary>
        /// 程序地址
        /// </summary>
        public String ProgramPath;
        /// <summary>
        /// 程序说明
        /// </summary>
        public String ProgramDescription;
    }
}
