/*
 * SQL Server implementation of the CodeBuilderStrategy operations. It tests and builds connection
 * strings, lists databases, tables, views and columns from the system catalog, and reads or
 * replaces MS_Description extended properties. SetConnectionString stores the string in the static
 * DbHelperSQL.connectionString, which every query and command here then runs against, so it must
 * be called before the listing and description methods. Each query switches database with a "use"
 * prefix in the same batch. Names go through QuoteName and text inside quoted literals goes
 * through EscapeLiteral. SetDescription chains ExistsDescription, DropDescription and
 * AddDescription.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using HyLis.Common;
using HyLis.DBUtility;

namespace DevelopHelper.DAL
{
    public class CodeBuilderSql2005 : CodeBuilderStrategy
    {
        /// <summary>
        /// Opens and closes a throwaway connection; any failure, including a malformed connection
        /// string rejected by SqlConnection, must yield false rather than an exception to the
        /// caller.
        /// </summary>
        public override bool ConnectionTest(string ConnectionString)
        {
            // Close runs on both paths, and closing a connection that never opened is harmless.
            SqlConnection conn = new SqlConnection();
            try
            {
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
            // This is a static, process-wide setting: every later DbHelperSQL call uses this
            // string, whatever instance made it.
            DbHelperSQL.connectionString = ConnectionString;
        }


        /// <summary>
        /// Concatenates the parts without quoting them. For example, server "db1", uid "u" and pwd
        /// "p" give "server=db1;uid=u;pwd=p".
        /// </summary>
        public override string BuildConnectionString(string strServer, string strUid, string strPwd)
        {
            System.Text.StringBuilder ConnectionString = new System.Text.StringBuilder();
            ConnectionString.Append("server=");
            ConnectionString.Append(strServer);
            ConnectionString.Append(";uid=");
            ConnectionString.Append(strUid);
            ConnectionString.Append(";pwd=");
            ConnectionString.Append(strPwd);
            return ConnectionString.ToString();
        }

        public override DataSet GetDataBaseList(string server)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // sp_helpdb with no argument lists every database on the server that the current
            // connection string points at.
            strSql.Append("exec sp_helpdb ");
            return DbHelperSQL.Query(strSql.ToString());
        }

        public override DataSet GetUserTableList(string database)
        {
            // Lists dbo tables and system tables (types U and S) with a row count from sysindexes,
            // whose index id 0 or 1 row is the heap or the clustered index. It then adds every
            // view, with Rows fixed at 0. The MS_Description property with minor_id 0 belongs to
            // the object itself and is returned as alias, NULL when absent. Ordering by type puts
            // 'Table' rows before 'View' rows.
            string strSql = string.Format(@"use {0}
 select tv.name AS TableName, tv.type, tv.Rows,
epAlias.value alias from(
select O.id,object_name(O.id) AS name,I.rowcnt AS Rows ,'Table' AS type
FROM dbo.sysobjects O, sysindexes I
WHERE O.type IN ('U', 'S') AND O.id = I.id AND I.indid IN (0, 1) AND SCHEMA_NAME(uid)='dbo'
UNION
select object_id id, name,0 AS Rows ,'View' type from sys.views
) tv
left join sys.extended_properties epAlias on epAlias.major_id=tv.id and epAlias.minor_id=0 and epAlias.name='MS_Description'
left join sys.extended_properties epDesc on epDesc.major_id=tv.id and epDesc.minor_id=0 and epDesc.name='User_Description'
left join sys.extended_properties epAbb on epAbb.major_id=tv.id and epAbb.minor_id=0 and epAbb.name='User_Abbreviation'
order by tv.type, tv.name", QuoteName(database));

            return DbHelperSQL.Query(strSql);
        }

        public override DataSet GetColumnsList(string database, string tableName)
        {
            // Returns one row per column of the named table or view, ordered by column id, with
            // the description taken from MS_Description at that column's minor_id. IsPrimaryKey is
            // 'TRUE' when the column is a key of the index with indid 1, otherwise 'FALSE'; both
            // IsNull and this flag are text, not bits. The table name goes into a quoted literal,
            // so O'Brien becomes 'O''Brien'.
            string strSql = string.Format(@"use {0}
                                        SELECT
                                          CAST(clmns.colid AS int) AS ColumnID,
                                          clmns.[name] AS ColumnName,
                                          sys.extended_properties.[value] AS Description,
                                          usrt.[name] AS DataType,
                                          clmns.length AS Length, 
                                          CASE CAST(clmns.isnullable AS bit) WHEN 1 THEN 'TRUE' ELSE 'FALSE' END AS IsNull,
                                          defaults.text AS DefaultValue,
                                          CASE CAST(VW_SysIdxKeys.indid AS int) WHEN 1 THEN 'TRUE' ELSE 'FALSE' END AS IsPrimaryKey
                                        FROM
                                          dbo.sysobjects AS tbl
                                          LEFT JOIN dbo.syscolumns AS clmns ON clmns.id=tbl.id
                                          LEFT JOIN dbo.systypes AS usrt ON usrt.xusertype = clmns.xusertype
                                          LEFT JOIN dbo.syscomments AS defaults ON defaults.id = clmns.cdefault
                                          LEFT JOIN sysindexkeys VW_SysIdxKeys ON 
                                           (tbl.id=VW_SysIdxKeys.id 
                                           AND clmns.colid=VW_SysIdxKeys.colid 
                                           AND VW_SysIdxKeys.indid=1)
                                          LEFT JOIN sys.extended_properties ON 
                                            ( sys.extended_properties.minor_id = clmns.colid 
                                            AND sys.extended_properties.major_id = clmns.id
                                            AND sys.extended_properties.name = 'MS_Description') 
                                        WHERE 1 = 1
                                          AND (tbl.[type] = 'U' OR tbl.[type] = 'V')
                                          AND tbl.[name] = '{1}'
                                        ORDER BY
                                          ColumnID ASC", QuoteName(database), EscapeLiteral(tableName));

            return DbHelperSQL.Query(strSql);
        }

        public override DataSet GetPrimaryKeysList(string database, string tableName)
        {
            // Uses the same projection as GetColumnsList. Here the WHERE on VW_SysIdxKeys.indid
            // drops every row where the left join found no match, leaving only the columns keyed
            // in index 1. A table without such an index yields no rows.
            string strSql = string.Format(@"use {0}
                                        SELECT
                                          CAST(clmns.colid AS int) AS ColumnID,
                                          clmns.[name] AS ColumnName,
                                          sys.extended_properties.[value] AS Description,
                                          usrt.[name] AS DataType,
                                          clmns.length AS Length, 
                                          CASE CAST(clmns.isnullable AS bit) WHEN 1 THEN 'TRUE' ELSE 'FALSE' END AS IsNull,
                                          defaults.text AS DefaultValue,
                                          CASE CAST(VW_SysIdxKeys.indid AS int) WHEN 1 THEN 'TRUE' ELSE 'FALSE' END AS IsPrimaryKey
                                        FROM
                                          dbo.sysobjects AS tbl
                                          LEFT JOIN dbo.syscolumns AS clmns ON clmns.id=tbl.id
                                          LEFT JOIN dbo.systypes AS usrt ON usrt.xusertype = clmns.xusertype
                                          LEFT JOIN dbo.syscomments AS defaults ON defaults.id = clmns.cdefault
                                          LEFT JOIN sysindexkeys VW_SysIdxKeys ON 
                                           (tbl.id=VW_SysIdxKeys.id 
                                           AND clmns.colid=VW_SysIdxKeys.colid 
                                           AND VW_SysIdxKeys.indid=1)
                                          LEFT JOIN sys.extended_properties ON 
                                            ( sys.extended_properties.minor_id = clmns.colid 
                                            AND sys.extended_properties.major_id = clmns.id
                                            AND sys.extended_properties.name = 'MS_Description') 
                                        WHERE VW_SysIdxKeys.indid = 1
                                          AND (tbl.[type] = 'U' OR tbl.[type] = 'V')
                                          AND tbl.[name] = '{1}'
                                        ORDER BY
                                          ColumnID ASC", QuoteName(database), EscapeLiteral(tableName));

            return DbHelperSQL.Query(strSql);
        }

        /// <summary>
        /// This strategy supports writing descriptions, so callers may use SetDescription.
        /// </summary>
        public override bool CanSetDescription()
        {
            return true;
        }

        /// <summary>
        /// Any existing description is removed first, because sp_addextendedproperty raises an
        /// error when the property already exists. An empty Description therefore just clears the
        /// description and returns false; otherwise the new text is added and true is returned.
        /// type selects the target: "table", "column" or "view".
        /// </summary>
        public override bool SetDescription(string DataBaseName, string TableName, string ColumnName, string Description, string type)
        {
            if (ExistsDescription(DataBaseName, TableName, ColumnName, type))
                DropDescription(DataBaseName, TableName, ColumnName, type);
            if (Description == "")
                return false;
            AddDescription(DataBaseName, TableName, ColumnName, Description, type);
            return true;
        }

        public bool ExistsDescription(string DataBaseName, string TableName, string ColumnName, string type)
        {
            // fn_listextendedproperty takes the property name, then level0 type and name (USER,
            // dbo), level1 type and name, and level2 type and name. NULL for level2 addresses the
            // table or view itself.
            string strSql = @"use " + QuoteName(DataBaseName) + " SELECT count(*) FROM ::fn_listextendedproperty(N'MS_Description', N'USER',N'dbo', N'{0}',N'{1}',{2},{3})";


            // A column description is addressed under level1 type table, so a column of a view is
            // looked up as if it belonged to a table.
            if (type == "table")
                strSql = string.Format(strSql, "table", EscapeLiteral(TableName), "NULL", "NULL");
            else if (type == "column")
                strSql = string.Format(strSql, "table", EscapeLiteral(TableName), "N'column'", "N'" + EscapeLiteral(ColumnName) + "'");
            else if (type == "view")
                strSql = string.Format(strSql, "view", EscapeLiteral(TableName), "NULL", "NULL");

            return DbHelperSQL.Exists(strSql);
        }

        public void DropDescription(string DataBaseName, string TableName, string ColumnName, string type)
        {
            // Uses the same level arguments as ExistsDescription. sp_dropextendedproperty raises
            // an error if the property is missing, which SetDescription avoids by checking first.
            string strSql = @"use " + QuoteName(DataBaseName) + " EXECUTE sp_dropextendedproperty N'MS_Description', N'user', N'dbo', N'{0}', N'{1}', {2}, {3}";

            if (type == "table")
                strSql = string.Format(strSql, "table", EscapeLiteral(TableName), "NULL", "NULL");
            else if (type == "column")
                strSql = string.Format(strSql, "table", EscapeLiteral(TableName), "N'column'", "N'" + EscapeLiteral(ColumnName) + "'");
            else if (type == "view")
                strSql = string.Format(strSql, "view", EscapeLiteral(TableName), "NULL", "NULL");

            DbHelperSQL.ExecuteSql(strSql);
        }

        public void AddDescription(string DataBaseName, string TableName, string ColumnName, string Description, string type)
        {
            // The description text is escaped here before the string is used as a format string,
            // and its braces are doubled so that string.Format keeps them as text.
            string strSql = @"use " + QuoteName(DataBaseName) + " EXECUTE sp_addextendedproperty N'MS_Description', N'" + EscapeLiteral(Description).Replace("{", "{{").Replace("}", "}}") + "', N'user', N'dbo', N'{0}', N'{1}', {2}, {3}";

            // For example, the description a'b{c} becomes N'a''b{{c}}' in the template and
            // N'a''b{c}' after string.Format fills in the levels.
            if (type == "table")
                strSql = string.Format(strSql, "table", EscapeLiteral(TableName), "NULL", "NULL");
            else if (type == "column")
                strSql = string.Format(strSql, "table", EscapeLiteral(TableName), "N'column'", "N'" + EscapeLiteral(ColumnName) + "'");
            else if (type == "view")
                strSql = string.Format(strSql, "view", EscapeLiteral(TableName), "NULL", "NULL");

            DbHelperSQL.ExecuteSql(strSql);
        }

        public override DataSet Query(string strSql)
        {
            // Runs the caller's SQL unchanged against the current connection string.
            return DbHelperSQL.Query(strSql);
        }

        /// <summary>
        /// Returns an empty string when the table has no columns. The column list gives one column
        /// per line with a comma after every column but the last, e.g. a, b, c becomes "[a],"
        /// "[b]," "[c]". The names are bracket-quoted.
        /// </summary>
        public override string GetSelectString(string dataBaseName, string tableName)
        {
            // Reuses GetColumnsList, so columns come in column id order, and a missing table gives
            // zero rows and the empty result.
            DataTable dtColumns = GetColumnsList(dataBaseName, tableName).Tables[0];
            if (dtColumns.Rows.Count == 0)
                return "";
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.AppendLine("USE " + QuoteName(dataBaseName));
            // TOP 100 caps the preview at one hundred rows.
            strSql.AppendLine("SELECT TOP 100");
            int rowCount = dtColumns.Rows.Count;
            string columnName = "";
            for (int i = 0; i < rowCount; i++)
            {
                columnName = dtColumns.Rows[i]["ColumnName"].ToString();
                if (i == rowCount - 1)
                {
                    strSql.AppendLine(QuoteName(columnName));
                }
                else
                {
                    strSql.AppendLine(QuoteName(columnName) + ",");
                }
            }
            // The table name is quoted but not schema-qualified, so it resolves through the
            // default schema of the login.
            strSql.AppendLine("FROM " + QuoteName(tableName));
            return strSql.ToString();
        }

        private static string EscapeLiteral(string value)
        {
            // Doubles single quotes for use inside a T-SQL string literal, so it's becomes it''s.
            // A null value is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }

        private static string QuoteName(string name)
        {
            // Wraps a name in square brackets and doubles any closing bracket, so a]b becomes
            // [a]]b]. A null name is returned as null.
            return name == null ? name : "[" + name.Replace("]", "]]") + "]";
        }
    }
}
