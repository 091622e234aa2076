/*
 * Stores code templates in a local SQLite table through one shared instance, with DbHelperSQLite
 * running each parameterized statement. Listing queries return DataSets: per project without the
 * template body, or from a separate TemplateDetail table for a comma-separated list of template
 * IDs. The body is handled apart from the other fields: GetModel and Select(string) leave it out,
 * TemplateText reads it alone and Update(string, string) writes it alone. Update(TemplateEntity)
 * and Insert write every column. Insert returns the new row's ID, and the other writes report
 * whether any row changed.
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

    public class TemplateDAL : DALBase<TemplateEntity>
    {
        /// <summary>
        /// This is the only instance, because the constructor is private.
        /// </summary>
        public static readonly TemplateDAL Singleton = new TemplateDAL();
        private TemplateDAL()
        { 
        }
        #region ITemplateDAL 成员
        /// <summary>
        /// Leaves out the Text column so that listing a project does not load each template body;
        /// rows are sorted by FilePath.
        /// </summary>
        public DataSet Select(string projID)
        {
            string strSql = "SELECT ID,ProjID,Name,Nickname,FilePath,IsIncluded,IsCreateOnce,Extension,Guid FROM [TemplateEntity] WHERE ProjID=@ProjID ORDER BY FilePath";
            SQLiteParameter[] parameters = {
										   new SQLiteParameter("@ProjID",DbType.String)			};
            parameters[0].Value = projID;
            return DbHelperSQLite.Query(CommandType.Text, strSql, parameters);
        }

        public DataSet SelectBySlnID(string slnID)
        {
            string[] ids = (slnID ?? "").Split(',');
            string[] names = new string[ids.Length];
            SQLiteParameter[] parameters = new SQLiteParameter[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                names[i] = "@TempID" + i;
                parameters[i] = new SQLiteParameter(names[i], DbType.String);
                parameters[i].Value = ids[i].Trim().Trim('\'');
            }
            // This reads rows of the TemplateDetail table by their TempID column, not rows of
            // TemplateEntity.
            string strSql = "SELECT * from [TemplateDetail] where [TempID] in(" + string.Join(",", names) + ")";
            DataSet dataset= DbHelperSQLite.Query(CommandType.Text, strSql, parameters);
            return dataset;
        }

        /// <summary>
        /// Unlike Select(string), this includes Text; only model.ID is read from the argument.
        /// </summary>
        public DataSet Select(TemplateEntity model)
        {
            string strSql = "SELECT ID,ProjID,Name,Nickname,Text,FilePath,IsIncluded,IsCreateOnce,Extension,Guid FROM [TemplateEntity] WHERE ID=@ID";
            SQLiteParameter[] parameters = {
										   new SQLiteParameter("@ID",DbType.Int32)			};
            int i = 0;
            parameters[i++].Value = model.ID; 
            return DbHelperSQLite.Query(CommandType.Text, strSql, parameters);
        }

        /// <summary>
        /// Reads only the body column of one template, with the ID bound as a string.
        /// </summary>
        public string TemplateText(string ID)
        { 
            string strSql = "SELECT Text FROM [TemplateEntity] WHERE ID=@ID";
            SQLiteParameter[] parameters = {
										   new SQLiteParameter("@ID",DbType.String)			};
            parameters[0].Value = ID;
            // An ID with no row, or a NULL Text, gives an empty string.
            return Convert.ToString(DbHelperSQLite.GetSingle(CommandType.Text, strSql, parameters));
        }

        /// <summary>
        /// Writes only the body. ID goes through int.Parse, so a null or non-numeric ID throws
        /// before any SQL runs. False means no row has that ID.
        /// </summary>
        public bool Update(string text, string ID)
        {
            string strSql = "UPDATE [TemplateEntity] SET Text=@Text WHERE ID=@ID";
            SQLiteParameter[] parameters = {
									new SQLiteParameter("@Text",DbType.String),
									new SQLiteParameter("@ID",DbType.Int32)};
            int i=0;
            parameters[i++].Value =text;
            parameters[i++].Value =int.Parse(ID);
            if (DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Removes every template of one project and returns false when the project had none.
        /// </summary>
        public bool DeleteByProjID(int projID)
        {
            string strSql = "DELETE FROM [TemplateEntity] WHERE ProjID=@ID";
            SQLiteParameter[] parameters = {
										   new SQLiteParameter("@ID",DbType.Int32)			};
            int i = 0;
            parameters[i++].Value = projID;
            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0; 
        }
        /// <summary>
        /// The query puts '' AS Text in place of the body, so the returned Text is an empty string
        /// and the column count still lines up with the ten positional reads below. If no row
        /// matches, a default entity comes back rather than null.
        /// </summary>
        public TemplateEntity GetModel(int ID)
        {
            string strSql = "SELECT ID,ProjID,Name,Nickname,'' AS Text,FilePath,IsIncluded,IsCreateOnce,Extension,Guid FROM [TemplateEntity] WHERE ID=@ID";
            SQLiteParameter[] parameters = {
										   new SQLiteParameter("@ID",DbType.Int32)			};
            int i = 0;
            parameters[i++].Value = ID;
            using (IDataReader dr = DbHelperSQLite.ExecuteReader(CommandType.Text,strSql,parameters))
            {
                TemplateEntity model=new TemplateEntity();
                int index = -1;
                while (dr.Read())
                {
 
                    // A NULL column is skipped and the property keeps its default.
                    if (!dr.IsDBNull(++index))
                        model.ID = dr.GetInt32(index);
                    if (!dr.IsDBNull(++index))
                        model.ProjID = dr.GetInt32(index);
                    if (!dr.IsDBNull(++index))
                        model.Name = dr.GetString(index);
                    if (!dr.IsDBNull(++index))
                        model.Nickname = dr.GetString(index);
                    if (!dr.IsDBNull(++index))
                        model.Text = dr.GetString(index);
                    if (!dr.IsDBNull(++index))
                        model.FilePath = dr.GetString(index);
                    if (!dr.IsDBNull(++index))
                        model.IsIncluded = dr.GetBoolean(index);
                    if (!dr.IsDBNull(++index))
                        model.IsCreateOnce = dr.GetBoolean(index);
                    if (!dr.IsDBNull(++index))
                        model.Extension = dr.GetString(index);
                    if (!dr.IsDBNull(++index))
                        model.Guid = dr.GetGuid(index);
                }
                return model;
            }
        }

        #endregion

        #region IUserDAL 成员
        public override bool Update(TemplateEntity e)
        {
             string strSql = "UPDATE [TemplateEntity] SET ProjID=@ProjID,Name=@Name,Nickname=@Nickname,Text=@Text,FilePath=@FilePath,IsIncluded=@IsIncluded,IsCreateOnce=@IsCreateOnce,Extension=@Extension,Guid=@Guid WHERE ID=@ID";
            SQLiteParameter[] parameters = {
									new SQLiteParameter("@ProjID",DbType.Int32),
									new SQLiteParameter("@Name",DbType.String),
									new SQLiteParameter("@Nickname",DbType.String),
									new SQLiteParameter("@Text",DbType.String),
									new SQLiteParameter("@FilePath",DbType.String),
									new SQLiteParameter("@IsIncluded",DbType.Boolean),
									new SQLiteParameter("@IsCreateOnce",DbType.Boolean),
									new SQLiteParameter("@Extension",DbType.String),
									new SQLiteParameter("@Guid",DbType.Guid),
									new SQLiteParameter("@ID",DbType.Int32)};
            int i=0;
            parameters[i++].Value =e.ProjID;
            parameters[i++].Value =e.Name;
            parameters[i++].Value =e.Nickname;
            parameters[i++].Value =e.Text;
            parameters[i++].Value =e.FilePath;
            parameters[i++].Value =e.IsIncluded;
            parameters[i++].Value =e.IsCreateOnce;
            parameters[i++].Value =e.Extension;
            parameters[i++].Value =e.Guid;
            parameters[i++].Value =e.ID;
            if (DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Appending select last_insert_rowid() makes the single value returned the ID of the
        /// inserted row; e.ID is not used, and a null result becomes -1.
        /// </summary>
        public override int Insert(TemplateEntity e)
        {
            string strSql = "INSERT INTO [TemplateEntity](ProjID,Name,Nickname,Text,FilePath,IsIncluded,IsCreateOnce,Extension,Guid)VALUES(@ProjID,@Name,@Nickname,@Text,@FilePath,@IsIncluded,@IsCreateOnce,@Extension,@Guid);select last_insert_rowid()";
            SQLiteParameter[] parameters = {
									new SQLiteParameter("@ProjID",DbType.Int32),
									new SQLiteParameter("@Name",DbType.String),
									new SQLiteParameter("@Nickname",DbType.String),
									new SQLiteParameter("@Text",DbType.String),
									new SQLiteParameter("@FilePath",DbType.String),
									new SQLiteParameter("@IsIncluded",DbType.Boolean),
									new SQLiteParameter("@IsCreateOnce",DbType.Boolean),
									new SQLiteParameter("@Extension",DbType.String),
									new SQLiteParameter("@Guid",DbType.Guid)};
            int i=0;
            parameters[i++].Value =e.ProjID;
            parameters[i++].Value =e.Name;
            parameters[i++].Value =e.Nickname;
            parameters[i++].Value =e.Text;
            parameters[i++].Value =e.FilePath;
            parameters[i++].Value =e.IsIncluded;
            parameters[i++].Value =e.IsCreateOnce;
            parameters[i++].Value =e.Extension;
            parameters[i++].Value =e.Guid;
            object obj = DbHelperSQLite.GetSingle(CommandType.Text, strSql, parameters); return obj != null ? int.Parse(obj.ToString()) : -1;
        }

        /// <summary>
        /// Only e.ID is used; true means a row was removed.
        /// </summary>
        public override bool Delete(TemplateEntity e)
        {
            string strSql = "DELETE FROM [TemplateEntity] WHERE ID=@ID";
            SQLiteParameter[] parameters = {
										   new SQLiteParameter("@ID",DbType.Int32)			};
            int i=0;
            parameters[i++].Value =e.ID;
            if (DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0)
                return true;
            else
                return false;
        }

        #endregion
    }
}
