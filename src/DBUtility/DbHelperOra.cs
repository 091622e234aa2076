/*
 * Oracle access in the same shape as the SQL Server helper: each call opens a new connection from
 * the static connectionString. Query fills a DataSet table named "ds", and ExecuteSql returns the
 * number of affected rows.
 */
using System.Data;
using System.Data.OracleClient;

namespace HyLis.DBUtility
{
    /// <summary>
    /// Oracle 数据访问
    /// </summary>
    public static class DbHelperOra
    {
        public static string connectionString = "";

        public static DataSet Query(string SQLString)
        {
            using (OracleConnection connection = new OracleConnection(connectionString))
            {
                DataSet ds = new DataSet();
                new OracleDataAdapter(SQLString, connection).Fill(ds, "ds");
                return ds;
            }
        }

        public static int ExecuteSql(string SQLString)
        {
            using (OracleConnection connection = new OracleConnection(connectionString))
            using (OracleCommand cmd = new OracleCommand(SQLString, connection))
            {
                // ExecuteNonQuery needs an open connection, whereas the adapter in Query opens its
                // own.
                connection.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
