/*
 * Data access for the ProjEntity table in SQLite, reached through one shared instance. Each method
 * builds a parameterized statement, sets SQLiteParameter values from its argument and passes it to
 * DbHelperSQLite, which returns a DataSet, a reader, a scalar or an affected-row count. The two
 * Select methods give DataSets for views, GetModel fills one entity, and Insert, Update and Delete
 * write the same columns back. GetModel reads columns by position, so it depends on the column
 * order of its SELECT list.
 */
using HyLis.DBUtility;
using System;
using System.Text;
using DevelopHelper.Base;
using DevelopHelper.Model;
using System.Data;
using System.Data.SQLite;

namespace DevelopHelper.DAL
{
	public class ProjDAL : DALBase<ProjEntity>
	{
		/// <summary>
		/// With the constructor private, code outside the class reaches this DAL only through this
		/// field.
		/// </summary>
		public static readonly ProjDAL Singleton = new ProjDAL();

		private ProjDAL()
		{
		}

        /// <summary>
        /// 查询Proj列表
        /// </summary>
        /// <param name="slnID">解决方案ID</param>
        /// <returns></returns>
        public DataSet Select(string slnID)
		{
			// Takes the solution ID as text, which is the form BindProj passes: a tree node's
			// Name.
			string sql = "SELECT ID,SlnID,Name,Nickname,Path,IsIncluded,Guid FROM [ProjEntity] WHERE SlnID=@SlnID";
			SQLiteParameter[] parameters =
			{
					new SQLiteParameter("@SlnID", DbType.String)};
			parameters[0].Value = slnID;

            return DbHelperSQLite.Query(CommandType.Text, sql, parameters);
		}

        /// <summary>
        /// 查询ProjPK
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public DataSet Select(ProjEntity e)
		{
			// Returns the same row as GetModel, but as a DataSet; only e.ID is read.
			string sql = @"SELECT ID,SlnID,Name,Nickname,Path,IsIncluded,Guid FROM [ProjEntity] WHERE ID=@ID";
			SQLiteParameter[] parameters =
			{
					new SQLiteParameter("@ID", DbType.Int32)};
			parameters[0].Value = e.ID;

			return DbHelperSQLite.Query(CommandType.Text, sql, parameters);
		}

        /// <summary>
        /// 根据SlnID删除Proj对象列表
        /// </summary>
        /// <param name="slnID"></param>
        /// <returns></returns>
        public bool DeleteBySlnID(int slnID)
        {
            // Returns false when the solution had no projects; the parameter is named @ID, but it
            // is matched against SlnID.
            string sql = "DELETE FROM [ProjEntity] WHERE SlnID=@ID";
            SQLiteParameter[] parameters =
			{
					new SQLiteParameter("@ID", DbType.Int32)};
            parameters[0].Value = slnID;

            return 0 < DbHelperSQLite.ExecuteSql(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// 查询ProjPK
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ProjEntity GetModel(int ID)
		{
			string sql = @"SELECT ID,SlnID,Name,Nickname,Path,IsIncluded,Guid FROM [ProjEntity] WHERE ID=@ID";
			SQLiteParameter[] parameters =
			{
					new SQLiteParameter("@ID", DbType.Int32)};
			parameters[0].Value = ID;

			using (IDataReader reader = DbHelperSQLite.ExecuteReader(CommandType.Text, sql, parameters))
			{
				ProjEntity modelProj = new ProjEntity();

				// The index starts at -1 and each read pre-increments it, so the reads use
				// ordinals 0 to 6 in SELECT-list order; any column added or moved in the query
				// must be matched here.
				int index = -1;
				// If no row matches, an empty ProjEntity with default values is returned, never null.
				while (reader.Read())
				{
					if (!reader.IsDBNull(++index)) modelProj.ID = reader.GetInt32(index);
					if (!reader.IsDBNull(++index)) modelProj.SlnID = reader.GetInt32(index);
					if (!reader.IsDBNull(++index)) modelProj.Name = reader.GetString(index);
					if (!reader.IsDBNull(++index)) modelProj.Nickname = reader.GetString(index);
					if (!reader.IsDBNull(++index)) modelProj.Path = reader.GetString(index);
					if (!reader.IsDBNull(++index)) modelProj.IsIncluded = reader.GetBoolean(index);
					if (!reader.IsDBNull(++index)) modelProj.Guid = reader.GetGuid(index);
				}

				return modelProj;
			}
		}
        /// <summary>
        /// 更新Proj对象
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool Update(ProjEntity e)
        {
            // Every column but ID is overwritten, so e must carry all current values, not only the
            // changed ones.
            string sql = @"UPDATE [ProjEntity] SET SlnID=@SlnID,Name=@Name,Nickname=@Nickname,Path=@Path,IsIncluded=@IsIncluded,Guid=@Guid WHERE ID=@ID";
            SQLiteParameter[] parameters =
			{
					new SQLiteParameter("@SlnID", DbType.Int32),
					new SQLiteParameter("@Name", DbType.String),
					new SQLiteParameter("@Nickname", DbType.String),
					new SQLiteParameter("@Path", DbType.String),
					new SQLiteParameter("@IsIncluded", DbType.Boolean),
					new SQLiteParameter("@Guid", DbType.Guid),
					new SQLiteParameter("@ID", DbType.Int32)};
            // Values are set by array position and must follow the parameter list above, with ID
            // last for the WHERE clause.
            parameters[0].Value = e.SlnID;
            parameters[1].Value = e.Name;
            parameters[2].Value = e.Nickname;
            parameters[3].Value = e.Path;
            parameters[4].Value = e.IsIncluded;
            parameters[5].Value = e.Guid;
            parameters[6].Value = e.ID;

            // True when at least one row changed; an ID with no row gives false rather than an
            // exception.
            return 0 < DbHelperSQLite.ExecuteSql(CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// 增加Proj对象
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public override int Insert(ProjEntity e)
		{
			// ID is left out so SQLite assigns it, and the second statement in the same command
			// returns that rowid as the scalar.
			string sql = @"INSERT INTO [ProjEntity](SlnID,Name,Nickname,Path,IsIncluded,Guid)VALUES(@SlnID,@Name,@Nickname,@Path,@IsIncluded,@Guid);select last_insert_rowid()";
			SQLiteParameter[] parameters =
			{
					new SQLiteParameter("@SlnID", DbType.Int32),
					new SQLiteParameter("@Name", DbType.String),
					new SQLiteParameter("@Nickname", DbType.String),
					new SQLiteParameter("@Path", DbType.String),
					new SQLiteParameter("@IsIncluded", DbType.Boolean),
					new SQLiteParameter("@Guid", DbType.Guid)};
			parameters[0].Value = e.SlnID;
			parameters[1].Value = e.Name;
			parameters[2].Value = e.Nickname;
			parameters[3].Value = e.Path;
			parameters[4].Value = e.IsIncluded;
			parameters[5].Value = e.Guid;

			// The value from GetSingle is parsed as the new row id from last_insert_rowid(), and
			// -1 is returned when it is null.
			object id = DbHelperSQLite.GetSingle(CommandType.Text, sql, parameters);
			// int.Parse throws if the rowid is beyond the Int32 range.
			if (id != null)
				return int.Parse(id.ToString());
			else
				return -1;
		}

        /// <summary>
        /// 删除Proj对象
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool Delete(ProjEntity e)
		{
			// Removes only the project row; the tree control's delete handler removes its
			// templates first through DeleteByProjID.
			string sql = "DELETE FROM [ProjEntity] WHERE ID=@ID";
			SQLiteParameter[] parameters =
			{
					new SQLiteParameter("@ID", DbType.Int32)};
			parameters[0].Value = e.ID;

			return 0 < DbHelperSQLite.ExecuteSql(CommandType.Text, sql, parameters);
		}
	}
}
