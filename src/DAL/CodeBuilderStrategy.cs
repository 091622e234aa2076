/*
 * Abstract set of operations that each database provider implements for the code builder. They
 * test, build and store connection strings, list databases, tables, columns and key columns, run a
 * query, and produce a SELECT text. DataSet results carry table shapes that the subclasses fill,
 * as CodeBuilderSQLite shows.
 */
using System.Data;
using DevelopHelper.Model;

namespace DevelopHelper.DAL 
{    
	/// <summary>
    /// 策略模式: 对构建过程的抽象
	/// </summary> 
	public abstract class CodeBuilderStrategy 
	{	
		public abstract bool ConnectionTest(string connectionString);
        public abstract void SetConnectionString(string connectionString);
        public abstract string BuildConnectionString(string strServer, string strUid, string strPwd);
        public abstract DataSet GetDataBaseList(string server);
        public abstract DataSet GetUserTableList(string database);
        public abstract DataSet GetColumnsList(string database, string tableName);
        public abstract DataSet GetPrimaryKeysList(string database, string tableName);
        public abstract bool SetDescription(string dataBaseName, string tableName, string columnName, string description, string type);
        public abstract bool CanSetDescription();
        public abstract DataSet Query(string strSql);
        public abstract string GetSelectString(string dataBaseName, string tableName);
	}
}
