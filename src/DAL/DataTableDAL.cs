/*
 * Reads and writes rows of the SQLite table DataTableEntity through DbHelperSQLite, mapping them
 * to and from DataTableEntity objects. The constructor is private, so one shared instance is
 * reached through Singleton. Each method builds its SQL text, fills an array of SQLiteParameter by
 * an incrementing index and hands both to DbHelperSQLite; the order in which values are assigned
 * has to follow the order of the array. The Select overloads return DataSets for binding, while
 * GetModel, Insert, Update and Delete work with single entities.
 */
using System;
using System.Data;
using System.Data.SQLite;
using DevelopHelper.Model;
using DevelopHelper.Base;
using HyLis.DBUtility;

namespace DevelopHelper.DAL
{
    /// <summary>
    /// 数据操作类:A_数据表
    /// </summary>
    public class DataTableDAL : DALBase<DataTableEntity>
    {
        #region 构造函数和实例变量
        /// <summary>
        /// 构造函数
        /// </summary>
        private DataTableDAL()
        {
        }
        /// <summary>
        /// 单例,实例化数据层对象
        /// </summary>
        public readonly static DataTableDAL Singleton = new DataTableDAL();
        #endregion

        #region Select
        public DataSet Select()
        {
            // Returns every row, with no filter or ordering.
            string strSql = "SELECT ID,DBID,Name,Nickname,IsIncluded,Guid FROM [DataTableEntity]";
            return DbHelperSQLite.Query(strSql);
        }

        public DataSet Select(string ID)
        {
            // Despite the parameter name, rows are filtered by DBID, which gives all tables with
            // that DBID. ID must be an integer string, or int.Parse throws.
            string strSql = "SELECT ID,DBID,Name,Nickname,IsIncluded,Guid FROM [DataTableEntity] WHERE DBID=@ID";
            SQLiteParameter[] parameters = { new SQLiteParameter("@ID", System.Data.DbType.Int32) };
            int parametersIndex = 0;
            parameters[parametersIndex++].Value = int.Parse(ID);
            return DbHelperSQLite.Query(CommandType.Text, strSql, parameters);
        }

        public DataSet SelectTable(string ID)
        {
            // Uses the same filter as Select(string), but returns the columns under the names
            // TableName and alias for callers that expect those names.
            string strSql = "SELECT Name AS TableName,Nickname AS alias,ID FROM [DataTableEntity] WHERE DBID=@ID";
            SQLiteParameter[] parameters = { new SQLiteParameter("@ID", System.Data.DbType.Int32) };
            int parametersIndex = 0;
            parameters[parametersIndex++].Value = int.Parse(ID);
            return DbHelperSQLite.Query(CommandType.Text, strSql, parameters);
        }
        #endregion
        #region Delete
        public bool Delete(int ID)
        {
            string strSql = "DELETE FROM [DataTableEntity] WHERE ID=@ID";
            SQLiteParameter[] parameters = { new SQLiteParameter("@ID", DbType.Int32) };
            int parametersIndex = 0;
            parameters[parametersIndex++].Value = ID;
            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0;
        }

        public bool Delete(string where)
        {
            // The condition is appended as given and must be complete SQL; an empty condition
            // leaves a bare WHERE and the statement fails.
            string strSql = "DELETE FROM [DataTableEntity] WHERE " + where;
            // Returns true when at least one row was removed.
            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql) > 0;
        }
        #endregion
        #region GetModel
        public DataTableEntity GetModel(int ID)
        {
            string strSql = "SELECT ID,DBID,Name,Nickname,IsIncluded,Guid FROM [DataTableEntity] WHERE ID=@ID";
            SQLiteParameter[] parameters = { new SQLiteParameter("@ID", DbType.Int32) };
            int parametersIndex = 0;
            parameters[parametersIndex++].Value = ID;
            // Columns are read by position, so the order of the SELECT list must match the six
            // reads below. The using block disposes the reader.
            using (IDataReader dr = DbHelperSQLite.ExecuteReader(CommandType.Text, strSql, parameters))
            {
                // When no row matches, the entity is still returned with default values such as ID
                // 0, never null.
                DataTableEntity entity = new DataTableEntity();
                int cIndex = -1;
                while (dr.Read())
                {
                    // cIndex starts at -1 and is pre-incremented, so the reads take ordinals 0 to
                    // 5. A DBNull column leaves its property at the default.
                    if (!dr.IsDBNull(++cIndex)) entity.ID = dr.GetInt32(cIndex);
                    if (!dr.IsDBNull(++cIndex)) entity.DBID = dr.GetInt32(cIndex);
                    if (!dr.IsDBNull(++cIndex)) entity.Name = dr.GetString(cIndex);
                    if (!dr.IsDBNull(++cIndex)) entity.Nickname = dr.GetString(cIndex);
                    if (!dr.IsDBNull(++cIndex)) entity.IsIncluded = dr.GetBoolean(cIndex);
                    if (!dr.IsDBNull(++cIndex)) entity.Guid = dr.GetGuid(cIndex);
                }
                return entity;
            }
        }
        #endregion


        /// <summary>
        /// 数据表的修改方法,参数是一个实体类.
        /// </summary>
        /// <param name="entity">数据表实体</param>
        public override bool Update(DataTableEntity entity)
        {
            string strSql = "UPDATE [DataTableEntity] SET DBID=@DBID,Name=@Name,Nickname=@Nickname,IsIncluded=@IsIncluded,Guid=@Guid WHERE ID=@ID";
            SQLiteParameter[] parameters = { 
                new SQLiteParameter("@DBID", DbType.Int32),
                new SQLiteParameter("@Name", DbType.String),
                new SQLiteParameter("@Nickname", DbType.String),
                new SQLiteParameter("@IsIncluded", DbType.Boolean),
                new SQLiteParameter("@Guid", DbType.Guid),
                new SQLiteParameter("@ID", DbType.Int32)
            };
            // Values are assigned in array order, so @ID, which is last in the array, gets the
            // final value.
            int parametersIndex = 0;
            parameters[parametersIndex++].Value = entity.DBID;
            parameters[parametersIndex++].Value = entity.Name;
            parameters[parametersIndex++].Value = entity.Nickname;
            parameters[parametersIndex++].Value = entity.IsIncluded;
            parameters[parametersIndex++].Value = entity.Guid;
            parameters[parametersIndex++].Value = entity.ID;
            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0;
        }
        /// <summary>
        /// 数据表的添加方法,参数是一个实体类,注意处理不为空的列,还有不能转换类型的值.
        /// </summary>
        /// <param name="entity">数据表实体</param>
        public override int Insert(DataTableEntity entity)
        {
            // Both statements run in one command; last_insert_rowid() returns the row id SQLite
            // gave the new row, and that id is returned as the new ID.
            string strSql = "INSERT INTO [DataTableEntity](DBID,Name,Nickname,IsIncluded,Guid)VALUES(@DBID,@Name,@Nickname,@IsIncluded,@Guid);select last_insert_rowid()";
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@DBID", DbType.Int32),
                new SQLiteParameter("@Name", DbType.String),
                new SQLiteParameter("@Nickname", DbType.String),
                new SQLiteParameter("@IsIncluded", DbType.Boolean),
                new SQLiteParameter("@Guid", DbType.Guid)
            };
            int parametersIndex = 0;
            parameters[parametersIndex++].Value = entity.DBID;
            parameters[parametersIndex++].Value = entity.Name;
            parameters[parametersIndex++].Value = entity.Nickname;
            parameters[parametersIndex++].Value = entity.IsIncluded;
            parameters[parametersIndex++].Value = entity.Guid;
            object result = DbHelperSQLite.GetSingle(CommandType.Text, strSql, parameters);
            // -1 means the command returned no value.
            if (result != null) return int.Parse(result.ToString()); return -1;
        }
        /// <summary>
        /// 数据表的删除方法
        /// </summary>
        /// <param name="entity">数据表实体</param>
        public override bool Delete(DataTableEntity entity)
        {
            // Only entity.ID is used; the other properties are ignored.
            string strSql = "DELETE FROM [DataTableEntity] WHERE ID=@ID";
            SQLiteParameter[] parameters = { new SQLiteParameter("@ID", DbType.Int32) };
            int parametersIndex = 0;
            parameters[parametersIndex++].Value = entity.ID;
            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0;
        }
    }
}
