/*
 * Reads schema information from a Jet OLE DB database file for a code generator: table names,
 * column details and primary key columns, each reshaped into a DataTable of string columns inside
 * a DataSet. The connection string lives in a static field of DbHelperOleDb. SetConnectionString
 * writes it, and OpenDB copies it into the one shared connection before every schema read,
 * reopening that connection if the string changed. Primary key rows are filled from the column
 * list, so they carry the same fields as column rows with IsPrimaryKey set to TRUE.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace DevelopHelper.DAL {
    public class CodeBuilderOleDb : CodeBuilderStrategy {
        private OleDbConnection connect = new OleDbConnection();
        public void OpenDB() {
            // Any exception is caught and discarded, so a failed open only shows up when the
            // caller next uses the connection.
            try {
                if (this.connect.ConnectionString == "") {
                    this.connect.ConnectionString = HyLis.DBUtility.DbHelperOleDb.connectionString;
                }
                // ADO.NET does not allow ConnectionString to change on an open connection, so the
                // connection is closed before the new string is applied.
                if (this.connect.ConnectionString != HyLis.DBUtility.DbHelperOleDb.connectionString) {
                    this.connect.Close();
                    this.connect.ConnectionString = HyLis.DBUtility.DbHelperOleDb.connectionString;
                }
                if (this.connect.State == ConnectionState.Closed) {
                    this.connect.Open();
                }
            } catch {
            }
        }

        /// <summary>
        /// Opens a separate connection with the given string and reports whether that worked; the
        /// shared connection and the stored string are untouched.
        /// </summary>
        public override bool ConnectionTest(string ConnectionString) {
            OleDbConnection conn = new OleDbConnection();

            try {
                conn.ConnectionString = ConnectionString;
                conn.Open();
            } catch {
                conn.Close();
                return false;
            }

            conn.Close();
            return true;
        }

        public override void SetConnectionString(string ConnectionString) {
            HyLis.DBUtility.DbHelperOleDb.connectionString = ConnectionString;
        }

        /// <summary>
        /// Only strServer is used, as the Jet Data Source (the database file path); user name and
        /// password are ignored.
        /// </summary>
        public override String BuildConnectionString(string strServer, string strUid, string strPwd) {
            string connectString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strServer + ";Persist Security Info=False";
            return connectString;
        }

        /// <summary>
        /// The list always holds one row named OleDb, whatever server is passed.
        /// </summary>
        public override DataSet GetDataBaseList(string server) {
            DataSet dataSet = new DataSet();
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add("name");
            DataRow dataRow = dataTable.NewRow();
            dataRow["name"] = "OleDb";
            dataTable.Rows.Add(dataRow);
            dataSet.Tables.Add(dataTable);

            return dataSet;
        }

        public override DataSet GetUserTableList(string database) {
            DataSet dataSet = new DataSet();

            OpenDB();
            // The fourth restriction, TABLE_TYPE, is set to TABLE, so views and system tables are
            // left out.
            DataTable dataTable = connect.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" });
            dataSet.Tables.Add(Tab2Tab(dataTable));

            return dataSet;
        }

        /// <summary>
        /// Positions follow the OLE DB Tables rowset: 2 is TABLE_NAME, 3 TABLE_TYPE, 5 DESCRIPTION.
        /// </summary>
        private DataTable Tab2Tab(DataTable sTable) {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add("TableName");
            dataTable.Columns.Add("type");
            dataTable.Columns.Add("alias");
            DataRow dataRow;
            foreach (DataRow dr in sTable.Rows) {
                dataRow = dataTable.NewRow();
                dataRow["TableName"] = dr[2].ToString();
                dataRow["type"] = dr[3].ToString();
                dataRow["alias"] = dr[5].ToString();
                dataTable.Rows.Add(dataRow);
            }

            return dataTable;
        }

        public override DataSet GetColumnsList(string database, string tableName) {
            DataSet dataSet = new DataSet();

            OpenDB();
            DataTable dataTable = connect.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new Object[] { null, null, tableName, null });
            dataSet.Tables.Add(Col2Col(dataTable));

            return dataSet;
        }

        /// <summary>
        /// Positions follow the OLE DB Columns rowset: 3 COLUMN_NAME, 6 ORDINAL_POSITION, 8
        /// COLUMN_DEFAULT, 10 IS_NULLABLE, 11 DATA_TYPE as a numeric type code, 13
        /// CHARACTER_MAXIMUM_LENGTH.
        /// </summary>
        private DataTable Col2Col(DataTable sTable) {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add("ColumnID");
            dataTable.Columns.Add("ColumnName");
            dataTable.Columns.Add("Description");
            dataTable.Columns.Add("DataType");
            dataTable.Columns.Add("Length");
            dataTable.Columns.Add("IsNull");
            dataTable.Columns.Add("DefaultValue");
            dataTable.Columns.Add("IsPrimaryKey");
            DataRow dataRow;
            string sID;
            foreach (DataRow dr in sTable.Rows) {
                dataRow = dataTable.NewRow();

                sID = dr[6].ToString();
                // One-digit ordinals get a leading zero: 7 becomes 07, while 12 stays 12.
                if (sID.Length == 1) sID = "0" + sID;
                dataRow["ColumnID"] = sID;
                dataRow["ColumnName"] = dr[3].ToString();
                dataRow["Description"] = dr["Description"].ToString();
                dataRow["DataType"] = dr[11].ToString();
                dataRow["Length"] = dr[13].ToString();
                // IS_NULLABLE is boolean, so this yields TRUE or FALSE, the same spelling used for
                // IsPrimaryKey.
                dataRow["IsNull"] = dr[10].ToString().ToUpper();
                dataRow["DefaultValue"] = dr[8].ToString();
                dataRow["IsPrimaryKey"] = "FALSE";

                dataTable.Rows.Add(dataRow);
            }

            return dataTable;
        }

        public override DataSet GetPrimaryKeysList(string database, string tableName) {
            DataSet dataSet = new DataSet();

            OpenDB();
            // No restrictions are passed, so key usage for every table is read and Key2Key filters
            // it by table.
            DataTable dataTable = connect.GetOleDbSchemaTable(OleDbSchemaGuid.Key_Column_Usage, new object[] { null, null, null, null });
            dataSet.Tables.Add(Key2Key(dataTable, tableName));

            return dataSet;
        }

        /// <summary>
        /// Key_Column_Usage positions: 2 CONSTRAINT_NAME, 5 TABLE_NAME, 6 COLUMN_NAME, 9 ORDINAL
        /// within the constraint.
        /// </summary>
        private DataTable Key2Key(DataTable sTable, string TableName) {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add("ColumnID");
            dataTable.Columns.Add("ColumnName");
            dataTable.Columns.Add("Description");
            dataTable.Columns.Add("DataType");
            dataTable.Columns.Add("Length");
            dataTable.Columns.Add("IsNull");
            dataTable.Columns.Add("DefaultValue");
            dataTable.Columns.Add("IsPrimaryKey");

            String tName;
            String KeyType;
            String ColName;
            DataRow dataRow;
            DataTable columnList;
            foreach (DataRow dr in sTable.Rows) {
                tName = dr[5].ToString();
                if (tName != TableName) continue;

                KeyType = dr[2].ToString();
                // Only a constraint named exactly PrimaryKey counts; keys under any other name are
                // skipped.
                if (KeyType != "PrimaryKey") continue;

                ColName = dr[6].ToString();

                dataRow = dataTable.NewRow();
                // Starts as the key ordinal. If the column is found below, it is replaced and the
                // other fields are filled; otherwise the row keeps only this ID, and ColumnName
                // and the rest stay null.
                dataRow["ColumnID"] = dr[9].ToString();

                // The full column list is read again for each key column and then searched by
                // name. Doubling single quotes keeps a name containing a quote valid in the Select
                // filter.
                columnList = GetColumnsList("", TableName).Tables[0];
                foreach (DataRow columnRow in columnList.Select("ColumnName='" + ColName.Replace("'", "''") + "'")) {
                    // The column's own ordinal, not its position within the key.
                    dataRow["ColumnID"] = columnRow["ColumnID"];
                    dataRow["ColumnName"] = ColName;
                    dataRow["Description"] = columnRow["Description"];
                    dataRow["DataType"] = columnRow["DataType"];
                    dataRow["Length"] = columnRow["Length"];
                    dataRow["IsNull"] = columnRow["IsNull"];
                    dataRow["DefaultValue"] = columnRow["DefaultValue"];
                    dataRow["IsPrimaryKey"] = "TRUE";
                }
                dataTable.Rows.Add(dataRow);
            }

            return dataTable;
        }

        public override bool CanSetDescription() {
            return false;
        }

        public override bool SetDescription(string DataBaseName, string TableName, string ColumnName, string Description, string type) {
            // Does nothing but still returns true.
            return true;
        }

        /// <summary>
        /// Passes the SQL to DbHelperOleDb rather than using the connection held here.
        /// </summary>
        public override DataSet Query(string strSql) {
            return HyLis.DBUtility.DbHelperOleDb.Query(strSql);
        }

        /// <summary>
        /// 根据数据库获取SELECT SQL语句
        /// </summary>
        public override string GetSelectString(string dataBaseName, string tableName) {
            DataTable dt = GetColumnsList(dataBaseName, tableName).Tables[0];
            // A table with no columns found gives an empty string instead of a bare SELECT.
            if (dt.Rows.Count == 0) return "";

            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendLine("SELECT");

            int RowCount = dt.Rows.Count;
            String ColName = "";
            for (int i = 0; i < RowCount; i++) {
                ColName = dt.Rows[i]["ColumnName"].ToString();
                // The last column gets no comma: for table T with columns ID and Name, the lines
                // are SELECT, ID,, Name, FROM T.
                if (i == RowCount - 1) {
                    sbSql.AppendLine(ColName);
                } else {
                    sbSql.AppendLine(ColName + ",");
                }
            }
            sbSql.AppendLine("FROM " + tableName);

            return sbSql.ToString();
        }
    }
}
