/*
 * Routes schema and connection requests for a chosen database type to one CodeBuilderStrategy,
 * which the constructor picks. Most public methods pass their arguments straight to that strategy
 * and return its result. UpdateDataBase and the two-argument Query are different: they ignore the
 * strategy and go straight to SQL Server through DbHelperSQL.connectionString, whatever type was
 * chosen.
 */
namespace DevelopHelper.DAL
{
    using HyLis.DBUtility;
    using System.Data;
    using System.Data.SqlClient;

    public class CodeBuilderContext
    {
        private CodeBuilderStrategy strategy;

        /// <summary>
        /// Matching is exact and case-sensitive. Null or any unlisted name, such as "sql
        /// server2005" or "MySQL", falls through to the SQL Server 2005 strategy, so the field is
        /// set on every path.
        /// </summary>
        public CodeBuilderContext(string dbType)
        {
            if (dbType != null)
            {
                if (dbType != "SQL Server2005")
                {
                    if (dbType == "SQL Server2000")
                    {
                        this.strategy = new CodeBuilderSql2000();
                        return;
                    }
                    if (dbType == "Oracle")
                    {
                        this.strategy = new CodeBuilderOracle();
                        return;
                    }
                    if (dbType == "OleDb")
                    {
                        this.strategy = new CodeBuilderOleDb();
                        return;
                    }
                    if (dbType == "SQLite")
                    {
                        this.strategy = new CodeBuilderSQLite();
                        return;
                    }
                }
                else
                {
                    this.strategy = new CodeBuilderSql2005();
                    return;
                }
            }
            this.strategy = new CodeBuilderSql2005();
        }

        public bool ConnectionTest(string ConnectionString)
        {
            return this.strategy.ConnectionTest(ConnectionString);
        }

        public string BuildConnectionString(string strServer, string strUid, string strPwd)
        {
            return this.strategy.BuildConnectionString(strServer, strUid, strPwd);
        }

        public bool CanSetDescription()
        {
            return this.strategy.CanSetDescription();
        }

        /// <summary>
        /// Writes the added, changed and deleted rows of the named table back to the database.
        /// strSql must be a SELECT over that table, because the command builder derives the INSERT,
        /// UPDATE and DELETE commands from it. The table also needs a primary key for the UPDATE
        /// and DELETE commands.
        /// </summary>
        public void UpdateDataBase(string strSql, DataSet changedDataSet, string tableName)
        {
            SqlConnection selectConnection = new SqlConnection(DbHelperSQL.connectionString);
            SqlDataAdapter adapter = new SqlDataAdapter(strSql, selectConnection);
            // The builder is not kept in a variable because constructing it registers it with the
            // adapter, and that registration supplies the generated commands during Update.
            new SqlCommandBuilder(adapter);
            adapter.Update(changedDataSet, tableName);
        }

        public DataSet GetColumnsList(string database, string tableName)
        {
            return this.strategy.GetColumnsList(database, tableName);
        }

        public DataSet GetDataBaseList(string server)
        {
            return this.strategy.GetDataBaseList(server);
        }

        public DataSet GetPrimaryKeysList(string database, string tableName)
        {
            return this.strategy.GetPrimaryKeysList(database, tableName);
        }

        public string GetSelectString(string dataBaseName, string tableName)
        {
            return this.strategy.GetSelectString(dataBaseName, tableName);
        }

        public DataSet GetUserTableList(string database)
        {
            return this.strategy.GetUserTableList(database);
        }

        public DataSet Query(string strSql)
        {
            return this.strategy.Query(strSql);
        }

        /// <summary>
        /// Unlike Query(strSql), this fills a table with the given name in a new DataSet, and the
        /// adapter opens and closes the connection itself.
        /// </summary>
        public DataSet Query(string strSql, string tableName)
        {
            DataSet dataSet = new DataSet();
            SqlConnection selectConnection = new SqlConnection(DbHelperSQL.connectionString);
            new SqlDataAdapter(strSql, selectConnection).Fill(dataSet, tableName);
            return dataSet;
        }

        public bool SetDescription(string DataBaseName, string TableName, string ColumnName, string Description, string type)
        {
            return this.strategy.SetDescription(DataBaseName, TableName, ColumnName, Description, type);
        }

        public void SetConnectionString(string ConnectionString)
        {
            this.strategy.SetConnectionString(ConnectionString);
        }
    }
}
