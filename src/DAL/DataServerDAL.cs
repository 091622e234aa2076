/*
 * Stores data-server records in a local SQLite table through one shared instance, with
 * DbHelperSQLite running every statement. Reads either return a DataSet of all rows or of one row,
 * or map one row onto a DataServerEntity by column position. Writes bind each entity field to a
 * typed SQLiteParameter. Insert returns the new row's ID, while Update and both Delete overloads
 * report whether at least one row changed.
 */
namespace DevelopHelper.DAL
{
    using System;
    using System.Data;
    using System.Text;
    using DevelopHelper.Base;
    using DevelopHelper.Model;
    using HyLis.DBUtility;
    using System.Data.SQLite;

    public class DataServerDAL : DALBase<DataServerEntity>
    {
        /// <summary>
        /// This is the only instance, because the constructor below is private, so every caller
        /// shares it.
        /// </summary>
        public static readonly DataServerDAL Singleton = new DataServerDAL();
        private DataServerDAL()
        { 
        }
        #region IDataServerDAL 成员
        /// <summary>
        /// Returns every row, with no filter or ordering.
        /// </summary>
        public DataSet Select()
        {
            string strSql = "SELECT ID,SlnID,Name,UserName,UserPass,ServerName,IsFirstConnection,IsIncluded,Guid FROM DataServerEntity";
            return DbHelperSQLite.Query(strSql);
        }

        /// <summary>
        /// Only model.ID is read; the other fields of the argument play no part in the query.
        /// </summary>
        public DataSet Select(DataServerEntity model)
        {
            string strSql = "SELECT ID,SlnID,Name,UserName,UserPass,ServerName,IsFirstConnection,IsIncluded,Guid FROM [DataServerEntity] WHERE ID=@ID";
            SQLiteParameter[] parameters = {
										   new SQLiteParameter("@ID",DbType.Int32)			};
            int i = 0;
            parameters[i++].Value = model.ID; 
            return DbHelperSQLite.Query(CommandType.Text, strSql, parameters);
        }
        /// <summary>
        /// Runs the same statement as Delete(DataServerEntity) but takes a bare ID; it returns
        /// false when no row has that ID.
        /// </summary>
        public bool Delete(int ID)
        {
            string strSql = "DELETE FROM [DataServerEntity] WHERE ID=@ID";
            SQLiteParameter[] parameters = {
										   new SQLiteParameter("@ID",DbType.Int32)			};
            int i = 0; 
            parameters[i++].Value = ID;
            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0;
        }
        /// <summary>
        /// Maps the row by column position, so the SELECT list order must match the sequence of
        /// ++index reads below: ID at 0, SlnID at 1, and so on through Guid at 8. If no row has the
        /// ID, the loop never runs and a new entity with default values is returned rather than
        /// null.
        /// </summary>
        public DataServerEntity GetModel(int ID)
        {
            string strSql = "SELECT ID,SlnID,Name,UserName,UserPass,ServerName,IsFirstConnection,IsIncluded,Guid FROM [DataServerEntity] WHERE ID=@ID";
            SQLiteParameter[] parameters = {
										   new SQLiteParameter("@ID",DbType.Int32)			};
            int i=0;
            parameters[i++].Value=ID;
            using (IDataReader dr = DbHelperSQLite.ExecuteReader(CommandType.Text,strSql,parameters))
            {
                DataServerEntity model=new DataServerEntity();
                int index = -1;
                  while (dr.Read())
                {
 
                    // A NULL column is skipped, so that property keeps its default value instead
                    // of failing in the typed getter.
                    if (!dr.IsDBNull(++index))
                        model.ID=dr.GetInt32(index);
                    if (!dr.IsDBNull(++index))
                        model.SlnID=dr.GetInt32(index);
                    if (!dr.IsDBNull(++index))
                        model.Name=dr.GetString(index);
                    if (!dr.IsDBNull(++index))
                        model.UserName=dr.GetString(index);
                    if (!dr.IsDBNull(++index))
                        model.UserPass=dr.GetString(index);
                    if (!dr.IsDBNull(++index))
                        model.ServerName=dr.GetString(index);
                    if (!dr.IsDBNull(++index))
                        model.IsFirstConnection=dr.GetBoolean(index);
                    if (!dr.IsDBNull(++index))
                        model.IsIncluded=dr.GetBoolean(index);
                    if (!dr.IsDBNull(++index))
                        model.Guid=dr.GetGuid(index);
                }
                return model;
            }
        }

        #endregion

        #region IUserDAL 成员
        public override bool Update(DataServerEntity e)
        {
            string strSql = "UPDATE [DataServerEntity] SET SlnID=@SlnID,Name=@Name,UserName=@UserName,UserPass=@UserPass,ServerName=@ServerName,IsFirstConnection=@IsFirstConnection,IsIncluded=@IsIncluded,Guid=@Guid WHERE ID=@ID";
            SQLiteParameter[] parameters = {
									new SQLiteParameter("@SlnID",DbType.Int32),
									new SQLiteParameter("@Name",DbType.String),
									new SQLiteParameter("@UserName",DbType.String),
									new SQLiteParameter("@UserPass",DbType.String),
									new SQLiteParameter("@ServerName",DbType.String),
									new SQLiteParameter("@IsFirstConnection",DbType.Boolean),
									new SQLiteParameter("@IsIncluded",DbType.Boolean),
									new SQLiteParameter("@Guid",DbType.Guid),
									new SQLiteParameter("@ID",DbType.Int32)};
            int i=0;
            parameters[i++].Value =e.SlnID;
            parameters[i++].Value =e.Name;
            parameters[i++].Value =e.UserName;
            parameters[i++].Value =e.UserPass;
            parameters[i++].Value =e.ServerName;
            parameters[i++].Value =e.IsFirstConnection;
            parameters[i++].Value =e.IsIncluded;
            parameters[i++].Value =e.Guid;
            parameters[i++].Value =e.ID;
            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0;
          }

        /// <summary>
        /// The batch ends with select last_insert_rowid(), so the single value read back is the ID
        /// SQLite gave the new row; e.ID is not used. A null result becomes -1.
        /// </summary>
        public override int Insert(DataServerEntity e)
        {
            string strSql = "INSERT INTO [DataServerEntity](SlnID,Name,UserName,UserPass,ServerName,IsFirstConnection,IsIncluded,Guid)VALUES(@SlnID,@Name,@UserName,@UserPass,@ServerName,@IsFirstConnection,@IsIncluded,@Guid);select last_insert_rowid()";
            SQLiteParameter[] parameters = {
									new SQLiteParameter("@SlnID",DbType.Int32),
									new SQLiteParameter("@Name",DbType.String),
									new SQLiteParameter("@UserName",DbType.String),
									new SQLiteParameter("@UserPass",DbType.String),
									new SQLiteParameter("@ServerName",DbType.String),
									new SQLiteParameter("@IsFirstConnection",DbType.Boolean),
									new SQLiteParameter("@IsIncluded",DbType.Boolean),
									new SQLiteParameter("@Guid",DbType.Guid)};
            int i=0;
            parameters[i++].Value =e.SlnID;
            parameters[i++].Value =e.Name;
            parameters[i++].Value =e.UserName;
            parameters[i++].Value =e.UserPass;
            parameters[i++].Value =e.ServerName;
            parameters[i++].Value =e.IsFirstConnection;
            parameters[i++].Value =e.IsIncluded;
            parameters[i++].Value =e.Guid;
            object obj = DbHelperSQLite.GetSingle(CommandType.Text, strSql, parameters); return obj != null ? int.Parse(obj.ToString()) : -1;
        }

        /// <summary>
        /// Only e.ID is used; true means at least one row was removed.
        /// </summary>
        public override bool Delete(DataServerEntity e)
        {
            string strSql = "DELETE FROM [DataServerEntity] WHERE ID=@ID";
            SQLiteParameter[] parameters = {
										   new SQLiteParameter("@ID",DbType.Int32)			};
            int i=0;
            parameters[i++].Value =e.ID;
            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0;
        }
        #endregion
    }
}
