/*
 * Supplies database metadata for code generation from a SQL Server catalog through the static
 * DbHelperSQL helper, using the system tables syscolumns, sysobjects, systypes and sysproperties.
 * SetConnectionString stores the connection string in a static field on DbHelperSQL, so the value
 * is shared by every user of that class and has to be set before the queries run. Each
 * per-database query starts with a USE statement that switches database within the same batch.
 * Database names are bracket-quoted and table names have their quotes doubled.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using HyLis.Common;
using HyLis.DBUtility;

namespace DevelopHelper.DAL
{
    /// <summary>
    /// 数据库操作类
    /// </summary>
    public class CodeBuilderSql2000 : CodeBuilderStrategy
    {
        /// <summary>
        /// 测试连接是否正常
        /// </summary>
        /// <param name="ConnectionString"></param>
        /// <returns></returns>
        public override bool ConnectionTest(string ConnectionString)
        {
            return DbHelperSQL.ConnectionTest(ConnectionString);
        }

        public override void SetConnectionString(string ConnectionString)
        {
            DbHelperSQL.connectionString = ConnectionString;
        }

        /// <summary>
        /// 根据数据服务器名、服务器账号、服务器密码保存连接配置字符串
        /// </summary>
        /// <param name="strServer">数据服务器名</param>
        /// <param name="strUid">服务器账号</param>
        /// <param name="strPwd">服务器密码</param>
        /// <returns>连接字符串</returns>
        public override string BuildConnectionString(string strServer, string strUid, string strPwd)
        {
            // No database is named in the result, for example server=host;uid=u;pwd=p. The
            // database is chosen later by the USE prefix of each query, and the values are
            // appended as given.
            StringBuilder connectionString = new StringBuilder();
            connectionString.Append("server=");
            connectionString.Append(strServer);
            connectionString.Append(";uid=");
            connectionString.Append(strUid);
            connectionString.Append(";pwd=");
            connectionString.Append(strPwd);
            return connectionString.ToString();
        }

        /// <summary>
        /// 获取数据库名表
        /// </summary>
        /// <param name="server">服务器ip地址或者机器名</param>
        /// <returns>得到结果集</returns>
        public override DataSet GetDataBaseList(string server)
        {
            // The server argument is not used; sp_helpdb lists the databases of whatever
            // connection is currently set.
            StringBuilder strsql = new StringBuilder();
            strsql.Append("exec sp_helpdb ");
            return DbHelperSQL.Query(strsql.ToString());
        }

        /// <summary>
        /// 获取普通表的名字列表
        /// </summary>
        /// <param name="database">数据库名</param>
        /// <returns>得到结果集</returns>
        public override DataSet GetUserTableList(string database)
        {
            StringBuilder strsql = new StringBuilder();
            // Filtering on colid 1 keeps one row per user table, the row of its first column, and
            // dtproperties is excluded. The sysproperties join adds nothing to the selected name.
            strsql.Append("USE " + QuoteName(database));
            strsql.Append(";SELECT TOP 100 PERCENT o.name AS TableName ");
            strsql.Append("FROM dbo.syscolumns c INNER JOIN ");
            strsql.Append("dbo.sysobjects o ON o.id = c.id AND objectproperty(o.id, N'IsUserTable') = 1 AND ");
            strsql.Append("o.name <> 'dtproperties' LEFT OUTER JOIN ");
            strsql.Append("dbo.sysproperties m ON m.id = o.id AND m.smallid = c.colorder ");
            strsql.Append("WHERE (c.colid = 1) ");
            strsql.Append("ORDER BY o.name, c.colid; ");
            return DbHelperSQL.Query(strsql.ToString());
        }

        /// <summary>
        /// 获取指定表的全部列
        /// </summary>
        /// <param name="database">数据库名</param>
        /// <param name="tableName">表名</param>
        /// <returns>得到结果集</returns>
        public override DataSet GetColumnsList(string database, string tableName)
        {
            StringBuilder strsql = new StringBuilder();
            strsql.Append("USE " + QuoteName(database));
            // The aliases ColumnID, ColumnName, DataType, Length, IsNull and Description are the
            // column names the generated code in DynamicCodeBuilder reads for each row, so they
            // must not be renamed. The cast cuts Description to 100 characters.
            strsql.Append(";SELECT TOP 100 PERCENT c.colid AS ColumnID, o.name AS TableName, c.name AS ColumnName,");
            strsql.Append("t.name AS DataType, c.length AS Length, c.isnullable AS IsNull,");
            strsql.Append("CAST(m.[value] AS Varchar(100)) AS Description ");
            strsql.Append("FROM dbo.syscolumns c INNER JOIN ");
            strsql.Append("dbo.sysobjects o ON o.id = c.id AND objectproperty(o.id, N'IsUserTable') = 1 AND ");
            strsql.Append("o.name <> 'dtproperties' INNER JOIN ");
            strsql.Append("dbo.systypes t ON t.xusertype = c.xusertype LEFT OUTER JOIN ");
            strsql.Append("dbo.sysproperties m ON m.id = o.id AND m.smallid = c.colorder ");
            strsql.Append("where o.name='" + QuoteLiteral(tableName) + "' ");
            strsql.Append("ORDER BY o.name, c.colid ");
            return DbHelperSQL.Query(strsql.ToString());
        }

        /// <summary>
        /// 获取指定表的主键
        /// </summary>
        /// <param name="database">数据库名</param>
        /// <param name="tableName">表名</param>
        /// <returns>得到结果集</returns>
        public override DataSet GetPrimaryKeysList(string database, string tableName)
        {
            StringBuilder strsql = new StringBuilder();
            strsql.Append("USE " + QuoteName(database));
            // sp_pkeys returns one row per primary key column of the named table in the database
            // selected by USE.
            strsql.Append(";exec sp_pkeys @table_name='" + QuoteLiteral(tableName) + "' ");
            return DbHelperSQL.Query(strsql.ToString());
        }

        /// <summary>
        /// Returning false tells callers that column descriptions cannot be written here;
        /// SetDescription below writes nothing and returns true for any input.
        /// </summary>
        public override bool CanSetDescription()
        {
            return false;
        }

        public override bool SetDescription(string DataBaseName, string TableName, string ColumnName, string Description, string type)
        {
            return true;
        }

        /// <summary>
        /// 执行查询语句，返回结果集
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns>DataSet</returns>
        public override DataSet Query(string strSql)
        {
            // Runs against the server connection set above.
            return DbHelperSQL.Query(strSql);
        }

        /// <summary>
        /// 获取Select语句
        /// </summary>
        /// <param name="dataBaseName">数据库名</param>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public override string GetSelectString(string dataBaseName, string tableName)
        {
            // Returns an empty string for any database and table.
            return "";
        }

        private static string QuoteName(string name)
        {
            // Closing brackets are doubled so the name stays one identifier: my]db becomes
            // [my]]db], and null gives [].
            return "[" + (name == null ? "" : name.Replace("]", "]]")) + "]";
        }

        private static string QuoteLiteral(string value)
        {
            // Single quotes are doubled for use inside a quoted literal: a'b becomes a''b, and
            // null gives an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

    }
}
