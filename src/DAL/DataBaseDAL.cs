/*
 * Reads and writes rows of the SQLite DataBaseEntity table through DbHelperSQLite and maps them to
 * DataBaseEntity objects. All callers share the one instance in Singleton. Multi-row queries
 * return a DataSet, while GetModel copies a single row into an entity by column position. The
 * entity-based Insert, Update and Delete override DALBase members and bind each value through
 * typed SQLite parameters.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;

using DevelopHelper.Base;
using HyLis.DBUtility;

namespace DevelopHelper.DAL
{
    public class DataBaseDAL : DALBase<DevelopHelper.Model.DataBaseEntity>
    {
        /// <summary>
        /// The constructor is private, so Singleton, created once when the class initialises, is
        /// the only instance.
        /// </summary>
        private DataBaseDAL() { }

        public static readonly DataBaseDAL Singleton = new DataBaseDAL();

        public DataSet Select()
        {
            string cmdText = @"SELECT ID,ServerID,Name,Nickname,IsIncluded,Guid FROM [DataBaseEntity]";

            return DbHelperSQLite.Query(cmdText);
        }

        /// <summary>
        /// Despite the parameter name, rows are matched on ServerID. The text must parse as an
        /// Int32, or Int32.Parse throws before any query runs.
        /// </summary>
        public DataSet Select(string ID)
        {
            string cmdText = @"SELECT ID,ServerID,Name,Nickname,IsIncluded,Guid FROM [DataBaseEntity] WHERE ServerID=@ID";

            SQLiteParameter[] parameters = new SQLiteParameter[]{
				new SQLiteParameter("@ID", DbType.Int32)};
            int i = 0;
            parameters[i++].Value = Int32.Parse(ID);

            return DbHelperSQLite.Query(CommandType.Text, cmdText, parameters);
        }

        /// <summary>
        /// Returns true when at least one row was removed, and false when no row has that ID.
        /// </summary>
        public bool Delete(int ID)
        {
            string cmdText = @"DELETE FROM [DataBaseEntity] WHERE ID=@ID";

            SQLiteParameter[] parameters = new SQLiteParameter[]{
				new SQLiteParameter("@ID", DbType.Int32)};
            int i = 0;
            parameters[i++].Value = ID;

            return DbHelperSQLite.ExecuteSql(CommandType.Text, cmdText, parameters) > 0;
        }

        /// <summary>
        /// The caller's text is appended after WHERE unchanged and without parameters, so it must
        /// be a complete SQL condition.
        /// </summary>
        public bool Delete(string where)
        {
            string cmdText = @"DELETE FROM [DataBaseEntity] WHERE " + where;

            return DbHelperSQLite.ExecuteSql(CommandType.Text, cmdText) > 0;
        }

        /// <summary>
        /// Never returns null. When no row has this ID, a new entity with default field values
        /// comes back, so a miss looks like a blank row.
        /// </summary>
        public DevelopHelper.Model.DataBaseEntity GetModel(int ID)
        {
            string cmdText = @"SELECT ID,ServerID,Name,Nickname,IsIncluded,Guid FROM [DataBaseEntity] WHERE ID=@ID";

            SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter("@ID", DbType.Int32)};
            int i = 0;
            parameters[i++].Value = ID;

            using (IDataReader reader = DbHelperSQLite.ExecuteReader(CommandType.Text, cmdText, parameters))
            {
                DevelopHelper.Model.DataBaseEntity result = new DevelopHelper.Model.DataBaseEntity();
                // The column index advances in step with the SELECT list, so the reads must stay in the
                // same order as the columns.
                int index = -1;
                // ID is unique, so at most one row is expected; the index is not reset between rows, so a
                // second row would read past the last column.
                while (reader.Read())
                {
                    // A column is read only when it is not NULL, so a NULL leaves that property at
                    // its default.
                    if (!reader.IsDBNull(++index))
                        result.ID = reader.GetInt32(index);
                    if (!reader.IsDBNull(++index))
                        result.ServerID = reader.GetInt32(index);
                    if (!reader.IsDBNull(++index))
                        result.Name = reader.GetString(index);
                    if (!reader.IsDBNull(++index))
                        result.Nickname = reader.GetString(index);
                    if (!reader.IsDBNull(++index))
                        result.IsIncluded = reader.GetBoolean(index);
                    if (!reader.IsDBNull(++index))
                        result.Guid = reader.GetGuid(index);
                }
                return result;
            }
        }

        /// <summary>
        /// Writes every column except ID to the row whose ID equals e.ID, and returns true when a
        /// row changed.
        /// </summary>
        public override bool Update(DevelopHelper.Model.DataBaseEntity e)
        {
            string cmdText = @"UPDATE [DataBaseEntity] SET ServerID=@ServerID,Name=@Name,Nickname=@Nickname,IsIncluded=@IsIncluded,Guid=@Guid WHERE ID=@ID";

            SQLiteParameter[] parameters = new SQLiteParameter[]{
				new SQLiteParameter("@ServerID", DbType.Int32),
				new SQLiteParameter("@Name", DbType.String),
				new SQLiteParameter("@Nickname", DbType.String),
				new SQLiteParameter("@IsIncluded", DbType.Boolean),
				new SQLiteParameter("@Guid", DbType.Guid),
				new SQLiteParameter("@ID", DbType.Int32)};
            // Values are assigned by position, so they must follow the order of the parameter
            // array above, where @ID is last.
            int i = 0;
            parameters[i++].Value = e.ServerID;
            parameters[i++].Value = e.Name;
            parameters[i++].Value = e.Nickname;
            parameters[i++].Value = e.IsIncluded;
            parameters[i++].Value = e.Guid;
            parameters[i++].Value = e.ID;

            return DbHelperSQLite.ExecuteSql(CommandType.Text, cmdText, parameters) > 0;
        }

        public override Int32 Insert(DevelopHelper.Model.DataBaseEntity e)
        {
            // ID is left out so that SQLite assigns it. The trailing select returns that new ID as
            // the command's single value.
            string cmdText = @"INSERT INTO [DataBaseEntity](ServerID,Name,Nickname,IsIncluded,Guid)VALUES(@ServerID,@Name,@Nickname,@IsIncluded,@Guid);select last_insert_rowid()";

            SQLiteParameter[] parameters = new SQLiteParameter[]{
				new SQLiteParameter("@ServerID", DbType.Int32),
				new SQLiteParameter("@Name", DbType.String),
				new SQLiteParameter("@Nickname", DbType.String),
				new SQLiteParameter("@IsIncluded", DbType.Boolean),
				new SQLiteParameter("@Guid", DbType.Guid)};
            int i = 0;
            parameters[i++].Value = e.ServerID;
            parameters[i++].Value = e.Name;
            parameters[i++].Value = e.Nickname;
            parameters[i++].Value = e.IsIncluded;
            parameters[i++].Value = e.Guid;

            // If the new row got ID 7, the scalar's text "7" parses to 7. A null result gives -1
            // instead.
            object result = DbHelperSQLite.GetSingle(CommandType.Text, cmdText, parameters);
            if (result != null)
                return int.Parse(result.ToString());
            else
                return -1;
        }

        /// <summary>
        /// Only e.ID picks the row. The entity's other fields are ignored.
        /// </summary>
        public override bool Delete(DevelopHelper.Model.DataBaseEntity e)
        {
            string cmdText = @"DELETE FROM [DataBaseEntity] WHERE ID=@ID";

            SQLiteParameter[] parameters = new SQLiteParameter[]{
				new SQLiteParameter("@ID", DbType.Int32)};
            int i = 0;
            parameters[i++].Value = e.ID;

            return DbHelperSQLite.ExecuteSql(CommandType.Text, cmdText, parameters) > 0;
        }
    }
}
