/*
 * Implements the CodeBuilderStrategy operations for SQLite. Connection strings name a database
 * file, are stored in the shared static DbHelperSQLite.connectionString, and plain queries run
 * through DbHelperSQLite. Column and primary-key lists come instead from the schema of a private
 * connection, which OpenDB first points at that shared string and opens. Col2Col and Key2Key
 * reshape the provider's Columns schema table into one fixed eight-column layout, and
 * GetSelectString builds its SELECT from that layout. SetConnectionString must therefore run
 * before the listing methods if they are to read the intended file.
 */
using System;
using System.Data;
using System.Text;

using System.Data.SQLite;

using HyLis.DBUtility;

using DevelopHelper.Model;


namespace DevelopHelper.DAL 
{    
	public class CodeBuilderSQLite : CodeBuilderStrategy
	{
        /// <summary>
        /// Long-lived connection used only for GetSchema calls. It is created with no connection
        /// string, gets one in OpenDB, and is closed here only when the shared string changes.
        /// </summary>
        private SQLiteConnection connect = new SQLiteConnection();
        /// <summary>
        /// 打开数据库
        /// </summary>
        public void OpenDB()
        {
            // Any exception from these steps is caught and dropped, so a failed open surfaces only
            // when the next call on connect throws.
            try
            {
                // On first use, the empty connection string is filled from the shared one.
                if (connect.ConnectionString == "")
                {
                    connect.ConnectionString = DbHelperSQLite.connectionString;
                }
                // If SetConnectionString has since pointed the shared string at another file, the
                // connection is closed before its string is replaced, and it is reopened below.
                if (connect.ConnectionString != DbHelperSQLite.connectionString)
                {
                    connect.Close();
                    connect.ConnectionString = DbHelperSQLite.connectionString;
                }
                if (connect.State == System.Data.ConnectionState.Closed)
                {
                    connect.Open();
                }
            }
            catch { }
        }

        /// <summary>
        /// 用于判断连接是否成功
        /// </summary>
        /// <param name="ConnectionString"></param>
        public override bool ConnectionTest(string ConnectionString)
        {
            // Uses its own short-lived connection, so testing a candidate string changes neither
            // connect nor the shared string. Any failure to open returns false.
            SQLiteConnection con = new SQLiteConnection(ConnectionString);
            try
            {
                con.Open();
            }
            catch
            {
                con.Close();
                return false;
            }
            con.Close();
            return true;
        }
        /// <summary>
        /// 设置数据库连接字符串
        /// </summary>
        /// <param name="ConnectionString"></param>
        public override void SetConnectionString(string ConnectionString)
        {
            DbHelperSQLite.connectionString= ConnectionString;
        }

        /// <summary>
        /// 构建字符串
        /// </summary>
        /// <param name="strServer"></param>
        /// <param name="strUid"></param>
        /// <param name="strPwd"></param>
        public override string BuildConnectionString(string strServer, string strUid, string strPwd)
        {
            // The template has one placeholder, filled from strServer as the file path.
            // FailIfMissing=false lets SQLite create a missing file. Example: "app.db" gives "Data
            // Source=app.db;Pooling=true;FailIfMissing=false".
            string connectionString = @"Data Source={0};Pooling=true;FailIfMissing=false";
            return string.Format(connectionString,strServer);
        }
        /// <summary>
        /// 得到数据库列表
        /// </summary>
        public override DataSet GetDataBaseList(string server)
        {
            // A SQLite file holds one database, so the result is always a single row named
            // "SQLite" in column "name", whatever server is passed.
            DataSet ds = new DataSet();
            DataTable dtDatabase = new DataTable();
            dtDatabase.Columns.Add("name");
            DataRow dr = dtDatabase.NewRow();
            dr["name"] = "SQLite";
            dtDatabase.Rows.Add(dr);
            ds.Tables.Add(dtDatabase);
            return ds;
        }

        /// <summary>
        /// ..得到数据库中的所有表（不包括系统表）
        /// </summary>
        public override DataSet GetUserTableList(string database)
        {
            // Returns the sqlite_master rows of type 'table', sorted by name, with alias filled as
            // an empty string.
            string strSql = "select name as TableName,type,'' as alias from sqlite_master where type='table' order by name";
            return DbHelperSQLite.Query(strSql);

        }

        /// <summary>
        /// 透过连接，得到指定数据库和表的所有列信息
        /// </summary>
        public override DataSet GetColumnsList(string database, string tableName)
        {
            DataSet ds = new DataSet();
            this.OpenDB();
            // The Columns schema covers every table in the file; Col2Col keeps only the rows for
            // tableName.
            DataTable dtCol= connect.GetSchema("Columns");
            ds.Tables.Add(Col2Col(dtCol, tableName));

            return ds;
        }


        /// <summary>
        /// 将数据库架构中指定表的列转换为列信息表
        /// </summary>
        /// <param name="sTable"></param>
        private DataTable Col2Col(DataTable sTable, string TableName)
        {
            // This output layout is shared with Key2Key. Description and DefaultValue are always
            // empty strings.
            DataTable dtbl = new DataTable();
            dtbl.Columns.Add("ColumnID");
            dtbl.Columns.Add("ColumnName");
            dtbl.Columns.Add("Description");
            dtbl.Columns.Add("DataType");
            dtbl.Columns.Add("Length");
            dtbl.Columns.Add("IsNull");
            dtbl.Columns.Add("DefaultValue");
            dtbl.Columns.Add("IsPrimaryKey");
            
            string name = null;
            int colID = 1;
            DataRow dr;
            foreach (DataRow rowFrom in sTable.Rows)
            {
                name = rowFrom["TABLE_NAME"].ToString();
                // The table name must match exactly, including case; otherwise the result table is
                // empty.
                if (name != TableName) continue;
                dr = dtbl.NewRow();
                // ColumnID counts matching rows from 1 in schema order. For example, columns ID
                // and Name give "1" and "2".
                dr["ColumnID"] = colID.ToString();
                dr["ColumnName"] = rowFrom["COLUMN_NAME"].ToString();
                dr["Description"] = "";
                dr["DataType"] = rowFrom["DATA_TYPE"].ToString();
                dr["Length"] = rowFrom["CHARACTER_MAXIMUM_LENGTH"].ToString();
                // Both flags are upper-cased, so "True" becomes "TRUE", the exact form Key2Key
                // tests PRIMARY_KEY against.
                dr["IsNull"] = rowFrom["IS_NULLABLE"].ToString().ToUpper();
                dr["DefaultValue"] = "";
                dr["IsPrimaryKey"] = rowFrom["PRIMARY_KEY"].ToString().ToUpper();
                dtbl.Rows.Add(dr);
                colID++;
            }
            return dtbl;
        }

        /// <summary>
        /// 得到指定表的主键列信息
        /// </summary>
        public override DataSet GetPrimaryKeysList(string database, string tableName)
        {
            DataSet ds = new DataSet();
            this.OpenDB();
            // Uses the same schema source as GetColumnsList; Key2Key keeps only the key columns of
            // tableName.
            DataTable dtCol = connect.GetSchema("Columns");
            ds.Tables.Add(Key2Key(dtCol, tableName));

            return ds;
        }

        /// <summary>
        /// 将数据库架构中指定表的主键列转换为列信息表
        /// </summary>
        /// <param name="sTable"></param>
        private DataTable Key2Key(DataTable sTable, string TableName)
        {
            DataTable dtbl = new DataTable();
            dtbl.Columns.Add("ColumnID");
            dtbl.Columns.Add("ColumnName");
            dtbl.Columns.Add("Description");
            dtbl.Columns.Add("DataType");
            dtbl.Columns.Add("Length");
            dtbl.Columns.Add("IsNull");
            dtbl.Columns.Add("DefaultValue");
            dtbl.Columns.Add("IsPrimaryKey");

            string name = null;
            string isPrimary = null;
            int colID = 1;
            DataRow dr;
            foreach (DataRow rowFrom in sTable.Rows)
            {
                name = rowFrom["TABLE_NAME"].ToString();
                if (name != TableName) continue;
                isPrimary= rowFrom["PRIMARY_KEY"].ToString().ToUpper();
                // Only rows whose upper-cased PRIMARY_KEY is "TRUE" are kept, and ColumnID numbers
                // the key columns alone. Key columns A and C around a plain column B get A=1 and
                // C=2, not the positions 1 and 3 that Col2Col gives.
                if (isPrimary != "TRUE") continue;
                dr = dtbl.NewRow();
                dr["ColumnID"] = colID.ToString();
                dr["ColumnName"] = rowFrom["COLUMN_NAME"].ToString();
                dr["Description"] = "";
                dr["DataType"] = rowFrom["DATA_TYPE"].ToString();
                dr["Length"] = rowFrom["CHARACTER_MAXIMUM_LENGTH"].ToString();
                dr["IsNull"] = rowFrom["IS_NULLABLE"].ToString().ToUpper();
                dr["DefaultValue"] = "";
                dr["IsPrimaryKey"] = rowFrom["PRIMARY_KEY"].ToString().ToUpper();
                dtbl.Rows.Add(dr);
                colID++;
            }
            return dtbl;
        }

        /// <summary>
        /// 是否能修改表字段说明
        /// </summary>
        public override bool CanSetDescription()
        {
            // Pairs with SetDescription: this provider reports that descriptions cannot be set,
            // and SetDescription writes nothing and returns true.
            return false;
        }
    

        /// <summary>
        /// 修改表字段说明
        /// </summary>
        public override bool SetDescription(string DataBaseName, string TableName, string ColumnName, string Description, string type)
        {
            return true;
        }


        /// <summary>
        /// 执行sql语句返回结果
        /// </summary>
        /// <returns>返回</returns>
        public override DataSet Query(string strSql)
        {
            return DbHelperSQLite.Query(strSql);
        }

        /// <summary>
        /// 得到列出全部列的SQL SELECT语句
        /// </summary>
        /// <param name="tableName"></param>
        public override string GetSelectString(string dataBaseName, string tableName)
        {
            // Reuses GetColumnsList, so column order follows the schema, and a table name with no
            // matching columns returns "" instead of a SELECT.
            DataTable dt = GetColumnsList(dataBaseName, tableName).Tables[0];
            if (dt.Rows.Count == 0) return "";
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT");
            int rowsCount = dt.Rows.Count;
            string columnName = "";
            for (int i = 0; i < rowsCount; i++)
            {
                columnName = dt.Rows[i]["ColumnName"].ToString();
                // Every column but the last gets a trailing comma. Columns ID and Name of table T
                // give the lines "SELECT", "[ID],", "[Name]" and "FROM [T]", each ending in a
                // newline.
                if (i == rowsCount - 1)
                {
                    sb.AppendLine("[" + columnName + "]");
                }
                else
                {
                    sb.AppendLine("[" + columnName + "],");
                }
            }
            sb.AppendLine("FROM [" + tableName + "]");
            return sb.ToString();
        }
	}
}
