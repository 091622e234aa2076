/*
 * Runs a query through OleDb using the shared connectionString and returns the rows as a DataSet
 * table named "ds"; the adapter opens and closes the connection itself during Fill.
 */
using System.Data;
using System.Data.OleDb;

namespace HyLis.DBUtility
{
    /// <summary>
    /// OleDb 数据访问
    /// </summary>
    public static class DbHelperOleDb
    {
        public static string connectionString = "";

        public static DataSet Query(string SQLString)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                DataSet ds = new DataSet();
                new OleDbDataAdapter(SQLString, connection).Fill(ds, "ds");
                return ds;
            }
        }
    }
}
