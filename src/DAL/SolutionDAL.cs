/*
 * Data access for the SolutionEntity table, reached through one shared instance because the
 * constructor is private. Statements go through the static DbHelperSQLite helper, with parameter
 * values assigned by position from an index counter. The Insert, Update and Delete overrides fill
 * the DALBase<SolutionEntity> contract. Select returns raw DataSets, while GetModel reads the same
 * five columns into a SolutionEntity.
 */
using System;
using System.Data;
using System.Data.SQLite;

using HyLis.DBUtility;

using DevelopHelper;
using DevelopHelper.Model;
using DevelopHelper.Base;

namespace DevelopHelper.DAL {    
    public class SolutionDAL:DALBase<SolutionEntity>  {

        /// <summary>
        /// The only instance; the private constructor prevents creating others.
        /// </summary>
        public static readonly SolutionDAL Singleton = new SolutionDAL();
		#region		获取Select数据	
        private SolutionDAL()
		{}

		/// <summary>
		/// 获取信息列表
		/// </summary>
		public DataSet Select()
		{
            string strSql = "SELECT ID,Name,Nickname,IsIncluded,Guid FROM SolutionEntity";
			return DbHelperSQLite.Query(strSql);
		}
        //获取指定记录
        public DataSet Select(SolutionEntity entity)
        {
            string strSql = "SELECT ID,Name,Nickname,IsIncluded,Guid FROM SolutionEntity WHERE ID=@ID";
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@ID",DbType.Int32)
            };
            int parameter_index = 0;
            parameters[parameter_index++].Value = entity.ID;

            return DbHelperSQLite.Query(CommandType.Text, strSql, parameters);
        }
		#endregion 

        /// <summary>
        /// True when COUNT(*) for the ID is above zero; a null result from GetSingle counts as not
        /// existing.
        /// </summary>
        public bool Existed(SolutionEntity entity)
        {
            string safeSQL = "SELECT COUNT(*) FROM SolutionEntity WHERE ID=@ID";
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@ID",DbType.Int32)
            };

            int parameter_index = 0;
            parameters[parameter_index++].Value = entity.ID;

            object obj = HyLis.DBUtility.DbHelperSQLite.GetSingle(CommandType.Text, safeSQL, parameters);
            if (obj == null)
            {
                return false;
            }
            else
            {
                int cmdresult = Convert.ToInt16(obj);
                return cmdresult > 0;
            }
        }
        public SolutionEntity GetModel(int ID)
        {            
            string strSql = "SELECT ID,Name,Nickname,IsIncluded,Guid FROM SolutionEntity WHERE ID=@ID";
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@ID",DbType.Int32)
            };
            int parameter_index = 0;
            parameters[parameter_index++].Value = ID;           

            // Columns are read by an index that follows the SELECT list order, so the list and the
            // reads must change together. DBNull columns leave the entity's defaults.
            using (IDataReader dr = HyLis.DBUtility.DbHelperSQLite.ExecuteReader(CommandType.Text, strSql, parameters))
            {
                // When no row matches, a new entity with default values is returned rather than
                // null, unlike DynamicAccess.GetModel.
                SolutionEntity solutionEntity = new SolutionEntity();
                int reader_index = -1;
                while (dr.Read())
                {
                    if (!dr.IsDBNull(++reader_index)) solutionEntity.ID = dr.GetInt32(reader_index);
                    if (!dr.IsDBNull(++reader_index)) solutionEntity.Name = dr.GetString(reader_index);
                    if (!dr.IsDBNull(++reader_index)) solutionEntity.Nickname = dr.GetString(reader_index);
                    if (!dr.IsDBNull(++reader_index)) solutionEntity.IsIncluded = dr.GetBoolean(reader_index);
                    if (!dr.IsDBNull(++reader_index)) solutionEntity.Guid = dr.GetGuid(reader_index);
                }
                return solutionEntity;
            }
        }
        #region  执行简单SQL语句
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public override bool Update(SolutionEntity solutionEntity)
        {
            // Every column is overwritten, null texts included. The result is true only when a row
            // with this ID was changed.
            string strSql = "UPDATE [SolutionEntity] SET Name=@Name,Nickname=@Nickname,IsIncluded=@IsIncluded,Guid=@Guid WHERE ID=@ID";
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@Name",DbType.String),
        		new SQLiteParameter("@Nickname",DbType.String),
        		new SQLiteParameter("@IsIncluded",DbType.Boolean),
        		new SQLiteParameter("@Guid",DbType.Guid),
                new SQLiteParameter("@ID",DbType.Int32)
            };

            // Values are assigned by position and must follow the order of the parameter array.
            int parameter_index = 0;

            parameters[parameter_index++].Value = solutionEntity.Name;
            parameters[parameter_index++].Value = solutionEntity.Nickname;
            parameters[parameter_index++].Value = solutionEntity.IsIncluded;
            parameters[parameter_index++].Value = solutionEntity.Guid;
            parameters[parameter_index++].Value = solutionEntity.ID;

            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0;
        }
        /// <summary>
        /// 增加一条数据,当失败时将返回-1
        /// </summary>
        public override int Insert(SolutionEntity solutionEntity)
        {
            // Returns the new row ID from last_insert_rowid(), or -1 when nothing comes back. The
            // entity's own ID is neither used nor updated.
            string strSql = "INSERT INTO [SolutionEntity](Name,Nickname,IsIncluded,Guid)VALUES(@Name,@Nickname,@IsIncluded,@Guid);select last_insert_rowid()";
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@Name",DbType.String),
        		new SQLiteParameter("@Nickname",DbType.String),
        		new SQLiteParameter("@IsIncluded",DbType.Boolean),
        		new SQLiteParameter("@Guid",DbType.Guid)
            };
            
            int parameter_index = 0;
            parameters[parameter_index++].Value = solutionEntity.Name;
            parameters[parameter_index++].Value = solutionEntity.Nickname;
            parameters[parameter_index++].Value = solutionEntity.IsIncluded;
            parameters[parameter_index++].Value = solutionEntity.Guid;

            // GetSingle gives the value of last_insert_rowid(), parsed as the new ID.
            object objResult = DbHelperSQLite.GetSingle(CommandType.Text, strSql, parameters);           
            if (objResult != null)
            {
                return int.Parse(objResult.ToString());
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public override bool Delete(SolutionEntity solutionEntity)
        {
            string strSql = "DELETE FROM [SolutionEntity] WHERE ID=@ID";
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@ID",DbType.Int32)
            };

            int parameter_index = 0;
            parameters[parameter_index++].Value = solutionEntity.ID;

            // True when at least one row was deleted; false when no row has this ID.
            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0;
        }
        #endregion
    }
}
