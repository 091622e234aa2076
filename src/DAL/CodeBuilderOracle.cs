/*
 * Reads schema metadata from an Oracle database through the DBA data dictionary views and writes
 * table and column comments back. A caller builds a connection string with BuildConnectionString
 * and can check it with ConnectionTest. It then hands the string to SetConnectionString, which
 * stores it in the static DbHelperOra.connectionString used by every DbHelperOra call that
 * follows, so that call must come before the queries. The list methods fill an owner and table
 * name into SQL templates after doubling single quotes, and GetSelectString builds a SELECT
 * statement from the column list.
 */
using System;
using System.Text;
using System.Data.OracleClient;
using System.Data;
using HyLis.DBUtility;

namespace DevelopHelper.DAL
{
    public class CodeBuilderOracle : CodeBuilderStrategy
    {
        /// <summary>
        /// Opens a separate connection with the given string and returns false if that fails; the
        /// string stored in DbHelperOra is left unchanged.
        /// </summary>
        public override bool ConnectionTest(string ConnectionString)
        {
            OracleConnection conn = new OracleConnection();
            try
            {
                // The assignment sits inside the try, so a malformed string also yields false
                // instead of an exception.
                conn.ConnectionString = ConnectionString;
                conn.Open();
            }
            catch
            {
                conn.Close();
                return false;
            }
            conn.Close();
            return true;
        }
        public override void SetConnectionString(string ConnectionString)
        {           
            // The field is static, so this changes the target of all later DbHelperOra calls in
            // the process.
            DbHelperOra.connectionString = ConnectionString;
        }
        /// <summary>
        /// Example: server "orcl", user "scott", password "tiger" gives "Data Source=orcl;user
        /// id=scott;password=tiger".
        /// </summary>
        public override string BuildConnectionString(string strServer, string strUid, string strPwd)
        {
            StringBuilder sConn = new StringBuilder();
            sConn.Append("Data Source=");
            sConn.Append(strServer);
            sConn.Append(";user id=");
            sConn.Append(strUid);
            sConn.Append(";password=");
            sConn.Append(strPwd);

            return sConn.ToString();
        }
        public override DataSet GetDataBaseList(string server)
        {
            //针对方案用户
            string strSql = "select username as name from dba_users " + " order by username";
            // Returns one column, name, with one row per database user, sorted by name; reading
            // dba_users needs rights on the DBA dictionary views.
            return DbHelperOra.Query(strSql);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, e.g. O'Brien
        /// becomes O''Brien; null passes through.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles double quotes for use inside a "..." quoted identifier, e.g. a"b becomes a""b.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value == null ? value : value.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Unions the owner's tables with its views. Tables take RowsCount from
        /// dba_tables.num_rows, and views always report 0. Sorting by type puts TABLE rows before
        /// VIEW rows. The owner comparison is exact, so the name must be given in its stored case.
        /// </summary>
        public override DataSet GetUserTableList(string database)
        {
            //olny user tables and views       
            string strSql = @"
(select t.table_name as TableName,t.table_type as type,t.comments as alias,v.num_rows as RowsCount 
from dba_tab_comments t,dba_tables v
where t.table_name=v.table_name and t.owner=v.owner 
and v.owner='{0}' and t.table_type='TABLE')
union
(select v.view_name as TableName,t.table_type as type,t.comments as alias,0 as RowsCount
from dba_tab_comments t,dba_views v 
where v.owner='{0}' and t.table_type='VIEW'
and t.table_name=v.view_name and t.owner=v.owner )
order by type,TableName
";
            StringBuilder sb = new StringBuilder();
            // Both {0} placeholders receive the same escaped owner.
            sb.AppendFormat(strSql, EscapeLiteral(database));
            return DbHelperOra.Query(sb.ToString());
        }

        public override DataSet GetColumnsList(string database, string tableName)
        {
            // One row per column, ordered by COLUMN_ID. Length is DATA_PRECISION for NUMBER and
            // DATA_LENGTH otherwise, so NUMBER(10,2) gives 10 and VARCHAR2(50) gives 50. PKCOL
            // holds the columns of the index named like the table's primary-key constraint. The
            // (+) outer joins keep non-key columns, whose null COLUMN_POSITION makes IsPrimaryKey
            // 'FALSE'.
            string strSql = @"
select 
COL.COLUMN_ID as ColumnID,
COL.COLUMN_NAME as ColumnName,
CCOM.COMMENTS as Description,
COL.DATA_TYPE as DataType, 
DECODE(COL.DATA_TYPE, 'NUMBER',COL.DATA_PRECISION, COL.DATA_LENGTH) as Length,
case when COL.NULLABLE='Y'  then 'TRUE'else 'FALSE' end as IsNull, 
COL.DATA_DEFAULT as DefaultValue,
case when PKCOL.COLUMN_POSITION >0  then 'TRUE'else 'FALSE' end as IsPrimaryKey
 FROM dba_TAB_COLUMNS COL,dba_COL_COMMENTS CCOM, 
 ( SELECT AA.INDEX_OWNER,AA.TABLE_NAME, AA.INDEX_NAME, AA.COLUMN_NAME, AA.COLUMN_POSITION
 FROM dba_IND_COLUMNS AA, dba_CONSTRAINTS BB
 WHERE BB.CONSTRAINT_TYPE = 'P'
 AND AA.INDEX_OWNER='{0}'
 AND AA.INDEX_OWNER=bb.owner
 AND AA.TABLE_NAME = BB.TABLE_NAME
 AND AA.INDEX_NAME = BB.CONSTRAINT_NAME
 AND AA.TABLE_NAME IN ('{1}')
) PKCOL
 WHERE COL.TABLE_NAME = CCOM.TABLE_NAME
 AND COL.COLUMN_NAME = CCOM.COLUMN_NAME
 AND COL.OWNER=CCOM.owner
 AND COL.OWNER='{0}'
 AND COL.TABLE_NAME ='{1}'
 AND COL.COLUMN_NAME = PKCOL.COLUMN_NAME(+)
 AND COL.TABLE_NAME = PKCOL.TABLE_NAME(+)
 ORDER BY COL.COLUMN_ID";
            //将必要的参数传入strSql语句中
            return DbHelperOra.Query(string.Format(strSql, EscapeLiteral(database), EscapeLiteral(tableName)));
        }
        public override DataSet GetPrimaryKeysList(string database, string tableName)
        {
            // Same query as GetColumnsList plus PKCOL.COLUMN_POSITION > 0, which drops the
            // outer-joined non-key rows. A table without a primary key yields an empty table.
            string strSql = @"
select 
COL.COLUMN_ID as ColumnID,
COL.COLUMN_NAME as ColumnName,
CCOM.COMMENTS as Description,
COL.DATA_TYPE as DataType, 
DECODE(COL.DATA_TYPE, 'NUMBER',COL.DATA_PRECISION, COL.DATA_LENGTH) as Length,
case when COL.NULLABLE='Y'  then 'TRUE'else 'FALSE' end as IsNull, 
COL.DATA_DEFAULT as DefaultValue,
case when PKCOL.COLUMN_POSITION >0  then 'TRUE'else 'FALSE' end as IsPrimaryKey
 FROM dba_TAB_COLUMNS COL,dba_COL_COMMENTS CCOM, 
 ( SELECT AA.INDEX_OWNER,AA.TABLE_NAME, AA.INDEX_NAME, AA.COLUMN_NAME, AA.COLUMN_POSITION
 FROM dba_IND_COLUMNS AA, dba_CONSTRAINTS BB
 WHERE BB.CONSTRAINT_TYPE = 'P'
 AND AA.INDEX_OWNER='{0}'
 AND AA.INDEX_OWNER=bb.owner
 AND AA.TABLE_NAME = BB.TABLE_NAME
 AND AA.INDEX_NAME = BB.CONSTRAINT_NAME
 AND AA.TABLE_NAME IN ('{1}')
) PKCOL
 WHERE COL.TABLE_NAME = CCOM.TABLE_NAME
 AND COL.COLUMN_NAME = CCOM.COLUMN_NAME
 AND COL.OWNER=CCOM.owner
 AND COL.OWNER='{0}'
 AND COL.TABLE_NAME ='{1}'
 AND COL.COLUMN_NAME = PKCOL.COLUMN_NAME(+)
 AND COL.TABLE_NAME = PKCOL.TABLE_NAME(+)
 and PKCOL.COLUMN_POSITION >0
 ORDER BY COL.COLUMN_ID ";
            //将必要的参数传入strSql语句中
            StringBuilder sb = new StringBuilder();
            // {0} is the owner and {1} the table name, each used in several places in the
            // template.
            sb.AppendFormat(strSql, EscapeLiteral(database), EscapeLiteral(tableName));
            return DbHelperOra.Query(sb.ToString());
        }

        public override bool CanSetDescription()
        {
            return true;
        }

        /// <summary>
        /// "table" and "view" both produce COMMENT ON TABLE, and "column" produces COMMENT ON
        /// COLUMN. Example: HR, EMP, NAME, "Bob's" gives COMMENT ON COLUMN "HR"."EMP"."NAME" IS
        /// 'Bob''s'. The quoted names are case-sensitive.
        /// </summary>
        public override bool SetDescription(string DataBaseName, string TableName, string ColumnName, string Description, string type)
        {
            string strSql = "";

            if (type == "table")
                strSql = "COMMENT ON TABLE \"" + EscapeIdentifier(DataBaseName) + "\".\"" + EscapeIdentifier(TableName) + "\" IS '" + EscapeLiteral(Description) + "'";
            else if (type == "column")
                strSql = "COMMENT ON COLUMN \"" + EscapeIdentifier(DataBaseName) + "\".\"" + EscapeIdentifier(TableName) + "\".\"" + EscapeIdentifier(ColumnName) + "\" IS '" + EscapeLiteral(Description) + "'";
            else if (type == "view")
                strSql = "COMMENT ON TABLE \"" + EscapeIdentifier(DataBaseName) + "\".\"" + EscapeIdentifier(TableName) + "\" IS '" + EscapeLiteral(Description) + "'";
            DbHelperOra.ExecuteSql(strSql);

            return true;
        }
        /// <summary>
        /// Runs the given SQL unchanged on the connection stored by SetConnectionString.
        /// </summary>
        public override DataSet Query(string strSql)
        {
            return DbHelperOra.Query(strSql);
        }
        /// <summary>
        /// Emits one "t.&lt;column&gt;" line per column and ends with FROM owner.table t. Example:
        /// columns ID and NAME of HR.EMP give "SELECT", "t.ID,", "t.NAME", "FROM HR.EMP t". An
        /// empty column list, such as a wrong owner case, returns "".
        /// </summary>
        public override string GetSelectString(string dataBaseName, string tableName)
        {
            DataTable dtField = GetColumnsList(dataBaseName, tableName).Tables[0];
            if (dtField.Rows.Count == 0)
                return "";
            StringBuilder SelectString = new StringBuilder();
            SelectString.AppendLine("SELECT");
            int nLoop = dtField.Rows.Count;
            string  FieldName = "";
            for (int nIndex = 0; nIndex < nLoop; nIndex++)
            {
                FieldName = dtField.Rows[nIndex]["ColumnName"].ToString();
                // Only the last column is written without a trailing comma.
                if (nIndex == nLoop - 1)
                {
                    SelectString.AppendLine("t."+FieldName);
                }
                else
                {
                    SelectString.AppendLine("t."+FieldName + ",");
                }
            }
            SelectString.AppendLine("FROM " + dataBaseName + "." + tableName+" t");
            return SelectString.ToString();
        }
    }
}
