/*
 * Every call goes through PrepareCommand, which opens the connection, builds a command of the
 * given type and attaches the parameters. The public methods then dispose the connection and
 * command, except ExecuteReader, which passes the open connection to the reader it returns.
 * connectionString must be set before any call, as Program.OpenStore does.
 */
using System.Data;
using System.Data.SQLite;

namespace HyLis.DBUtility
{
    /// <summary>
    /// SQLite 数据访问：每次调用打开自己的连接
    /// </summary>
    public static class DbHelperSQLite
    {
        /// <summary>
        /// 本地库的连接字符串，程序启动时设置
        /// </summary>
        public static string connectionString = "";

        public static DataSet Query(string SQLString)
        {
            // The params array is empty here, not null, so PrepareCommand adds no parameters.
            return Query(CommandType.Text, SQLString);
        }

        public static DataSet Query(CommandType cmdType, string SQLString, params SQLiteParameter[] cmdParms)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            using (SQLiteCommand cmd = PrepareCommand(connection, cmdType, SQLString, cmdParms))
            {
                DataSet ds = new DataSet();
                new SQLiteDataAdapter(cmd).Fill(ds, "ds");
                return ds;
            }
        }

        /// <summary>
        /// 返回受影响的行数
        /// </summary>
        public static int ExecuteSql(CommandType cmdType, string SQLString, params SQLiteParameter[] cmdParms)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            using (SQLiteCommand cmd = PrepareCommand(connection, cmdType, SQLString, cmdParms))
            {
                // Program.OpenStore passes a whole schema script through here, and the tests pass
                // several statements separated by semicolons.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 读取器关闭时连接随之关闭
        /// </summary>
        public static SQLiteDataReader ExecuteReader(CommandType cmdType, string SQLString, params SQLiteParameter[] cmdParms)
        {
            SQLiteConnection connection = new SQLiteConnection(connectionString);
            SQLiteCommand cmd = PrepareCommand(connection, cmdType, SQLString, cmdParms);
            // Neither the connection nor the command is disposed here; the caller must close the
            // reader to release the connection.
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// 返回第一行第一列；没有值时返回 null
        /// </summary>
        public static object GetSingle(CommandType cmdType, string SQLString, params SQLiteParameter[] cmdParms)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            using (SQLiteCommand cmd = PrepareCommand(connection, cmdType, SQLString, cmdParms))
            {
                object obj = cmd.ExecuteScalar();
                // DBNull is turned into null, so callers check a single value for "no result".
                return (obj == null || obj == System.DBNull.Value) ? null : obj;
            }
        }

        private static SQLiteCommand PrepareCommand(SQLiteConnection connection, CommandType cmdType, string SQLString, SQLiteParameter[] cmdParms)
        {
            // Opened before the command is built, so callers must pass a new connection that is
            // not yet open.
            connection.Open();
            SQLiteCommand cmd = new SQLiteCommand(SQLString, connection);
            cmd.CommandType = cmdType;
            // Guarded because a caller may pass an explicit null array instead of no arguments.
            if (cmdParms != null)
            {
                cmd.Parameters.AddRange(cmdParms);
            }
            return cmd;
        }
    }
}
