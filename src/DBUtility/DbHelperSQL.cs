/*
 * Static SQL Server access in which every call opens and disposes its own connection.
 * ConnectionTest uses the string passed in, while the other methods use the shared
 * connectionString. Query returns a DataSet with a table named "ds", Exists reads a single value
 * as a count, and ExecuteSql returns the number of affected rows.
 */
using System.Data;
using System.Data.SqlClient;

namespace HyLis.DBUtility
{
    /// <summary>
    /// SQL Server 数据访问
    /// </summary>
    public static class DbHelperSQL
    {
        public static string connectionString = "";

        /// <summary>
        /// 能打开连接时返回 true
        /// </summary>
        public static bool ConnectionTest(string ConnectionString)
        {
            try
            {
                // The constructor sits inside the try, so a malformed string returns false just as
                // an unreachable server does.
                using (SqlConnection connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static DataSet Query(string SQLString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(SQLString, connection).Fill(ds, "ds");
                return ds;
            }
        }

        /// <summary>
        /// 第一行第一列为大于零的数时返回 true
        /// </summary>
        public static bool Exists(string SQLString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(SQLString, connection))
            {
                connection.Open();
                object obj = cmd.ExecuteScalar();
                // If SELECT COUNT(*) returns 3 the result is true; a 0, no rows (null) or a NULL
                // value all give false.
                return obj != null && obj != System.DBNull.Value && System.Convert.ToInt32(obj) > 0;
            }
        }

        public static int ExecuteSql(string SQLString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(SQLString, connection))
            {
                connection.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
