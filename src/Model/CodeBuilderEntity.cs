/*
 * Holds the inputs for one code generation run: the column and primary key tables of a database
 * table, plus the text values that DynamicCodeBuilder passes in a fixed order to the generated
 * OutPut method.
 */
using System.Data;

namespace DevelopHelper.Model
{
    public class CodeBuilderEntity
    {
        #region Property
        /// <summary>
        /// The generated code reads rows through the columns ColumnID, ColumnName, DataType,
        /// Length, IsNull and Description. Null is allowed; GetDynamicCode replaces it with an
        /// empty table, so no rows are output.
        /// </summary>
        private DataTable _columnlist=null;
        /// <summary>
        /// 列列表
        /// </summary> 
        public DataTable ColumnList
        {
            get { return _columnlist; }
            set { _columnlist = value; }
        }
        /// <summary>
        /// Passed to the generated code as PrimaryKeysList; GetDynamicCode likewise replaces null
        /// with an empty table before the call.
        /// </summary>
        private DataTable _primarykeylist=null;
        /// <summary>
        /// 主键列表
        /// </summary> 
        public DataTable PrimaryKeyList
        {
            get { return _primarykeylist; }
            set { _primarykeylist = value; }
        }
        private string _company;
        /// <summary>
        /// 公司名称
        /// </summary> 
        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }
        private string _project;
        /// <summary>
        /// 项目名称
        /// </summary> 
        public string Project
        {
            get { return _project; }
            set { _project = value; }
        }
        private string _author;
        /// <summary>
        /// 作者名称
        /// </summary> 
        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }
        /// <summary>
        /// YearCreated and DateCreated are plain strings handed to templates unchanged; no date
        /// parsing or formatting happens here.
        /// </summary>
        private string _yearcreated;
        /// <summary>
        /// 创建年份
        /// </summary> 
        public string YearCreated
        {
            get { return _yearcreated; }
            set { _yearcreated = value; }
        }
        private string _datecreated;
        /// <summary>
        /// 创建时间
        /// </summary> 
        public string DateCreated
        {
            get { return _datecreated; }
            set { _datecreated = value; }
        }
        /// <summary>
        /// Reaches templates as ${ClassName}, while TableName below carries the table name as
        /// stored in the database.
        /// </summary>
        private string _classname;
        /// <summary>
        /// 类名
        /// </summary> 
        public string ClassName
        {
            get { return _classname; }
            set { _classname = value; }
        }
        private string _tablename;
        /// <summary>
        /// 表名
        /// </summary> 
        public string TableName
        {
            get { return _tablename; }
            set { _tablename = value; }
        }
        private string _tabledescription;
        /// <summary>
        /// 表说明
        /// </summary> 
        public string TableDescription
        {
            get { return _tabledescription; }
            set { _tabledescription = value; }
        }

        #endregion
    }
}
