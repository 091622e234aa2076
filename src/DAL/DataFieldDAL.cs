/*
 * Stores column metadata records in the SQLite table DataFieldEntity through DbHelperSQLite, each
 * linked to a database by DBID and a table by TBID. Some readers return the stored column names.
 * The code-builder readers rename the columns to the names and 'TRUE'/'FALSE' text of
 * CodeBuilderOracle.GetColumnsList and add a DataFieldID column. Access goes through the static
 * Singleton because the constructor is private. Methods taking a string ID parse it with
 * int.Parse, so non-numeric or null text throws before any query runs.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using DevelopHelper.Base;
using DevelopHelper.Model;
using HyLis.DBUtility;

namespace DevelopHelper.DAL
{
    /// <summary>
    /// 数据字段操作DAL   
    /// </summary>
    public class DataFieldDAL : DevelopHelper.Base.DALBase<DevelopHelper.Model.DataFieldEntity>
    {
        /// <summary>
        /// Private, so Singleton below is the only instance this class creates.
        /// </summary>
        private DataFieldDAL() { }
        public static readonly DataFieldDAL Singleton = new DataFieldDAL();
        /// <summary>
        /// 获取数据字段数据集
        /// </summary> 
        public DataSet Select()
        {
             string strSql="SELECT ID,DBID,TBID,Name,Nickname,IsIncluded,FieldIndex,FieldType,FieldLen,FieldRemark,FieldColumnDef,FieldNullable,IsPrimaryKey,Guid FROM [DataFieldEntity]";  
             // Returns every stored field of every table with no ORDER BY, so row order is
             // whatever SQLite yields.
             return DbHelperSQLite.Query(strSql);
        }

        /// <summary>
        /// 获取指定表的数据字段数据集
        /// </summary>
        /// <param name="ID">表ID</param>
        /// <returns>数据集</returns>
        public DataSet Select(string ID)
        {
            // Same columns as Select(), limited to the fields of one table by TBID.
            string strSql = "SELECT ID,DBID,TBID,Name,Nickname,IsIncluded,FieldIndex,FieldType,FieldLen,FieldRemark,FieldColumnDef,FieldNullable,IsPrimaryKey,Guid FROM [DataFieldEntity] WHERE TBID=@ID";
            SQLiteParameter[] parameters = {
					    new SQLiteParameter("@ID", DbType.Int32)};
            int index=0;
            // "12" becomes 12, while "" or "abc" throws FormatException and null throws
            // ArgumentNullException.
            parameters[index++].Value = int.Parse(ID);
            return DbHelperSQLite.Query(CommandType.Text, strSql,parameters); 
        }

        /// <summary>
        /// 查询制定表的所有字段的基本信息,用于生存代码，获取数据集
        /// </summary>
        /// <param name="ID">表ID</param>
        /// <returns>数据集</returns>
        public DataSet SelectForCodeBuilder(string ID)
        {
            // Each flag becomes text: FieldNullable 1 gives 'TRUE', and 0 or NULL gives 'FALSE'.
            // IsNull is bracketed because ISNULL is an SQLite keyword. The embedded line breaks
            // are only whitespace in the SQL.
            string strSql = "SELECT FieldIndex AS ColumnID,Name AS ColumnName,FieldRemark AS Description,FieldType AS DataType,FieldLen AS Length,"
            + "\r\n            CASE FieldNullable WHEN 1 THEN 'TRUE' ELSE 'FALSE' END AS [IsNull],FieldColumnDef AS DefaultValue,"
            + "\r\n            CASE IsPrimaryKey WHEN 1 THEN 'TRUE' ELSE 'FALSE' END AS IsPrimaryKey,ID AS DataFieldID FROM [DataFieldEntity] WHERE TBID=@ID";
            SQLiteParameter[] parameters = {
					    new SQLiteParameter("@ID", DbType.Int32)};
            int index=0;
            parameters[index++].Value = int.Parse(ID);
            return DbHelperSQLite.Query(CommandType.Text, strSql,parameters); 
        }

        /// <summary>
        /// 查询制定表的主键字段的基本信息,用于生存代码，获取数据集
        /// </summary>
        /// <param name="ID">表ID</param>
        /// <returns>数据集</returns>
        public DataSet SelectPkForCodeBuilder(string ID)
        {
            // Adds IsPrimaryKey=1 to the SelectForCodeBuilder query, so every returned row has
            // IsPrimaryKey 'TRUE', and a table with no key fields gives an empty table.
            string strSql = "SELECT FieldIndex AS ColumnID,Name AS ColumnName,FieldRemark AS Description,FieldType AS DataType,FieldLen AS Length,"
            + "\r\n            CASE FieldNullable WHEN 1 THEN 'TRUE' ELSE 'FALSE' END AS [IsNull],FieldColumnDef AS DefaultValue,"
            + "\r\n            CASE IsPrimaryKey WHEN 1 THEN 'TRUE' ELSE 'FALSE' END AS IsPrimaryKey,ID AS DataFieldID FROM [DataFieldEntity] WHERE IsPrimaryKey=1 and TBID=@ID";
            SQLiteParameter[] parameters = {
					    new SQLiteParameter("@ID", DbType.Int32)};
            int index=0;
            parameters[index++].Value = int.Parse(ID);
            return DbHelperSQLite.Query(CommandType.Text, strSql,parameters); 
        }

        /// <summary>
        /// 更新数据字段表中的字段名和备注
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns></returns>
        public bool Update(string columnName,string description,string ID)
        {
            // Changes only Name and FieldRemark. Returns true when a row with that ID was updated
            // and false when none matched.
            string strSql = "UPDATE [DataFieldEntity] SET Name=@Name,FieldRemark=@FieldRemark WHERE ID=@ID";

            SQLiteParameter[] parameters = {
					    new SQLiteParameter("@Name", DbType.String),
					    new SQLiteParameter("@FieldRemark", DbType.String),
					    new SQLiteParameter("@ID", DbType.Int32)};
            int index=0;
            parameters[index++].Value =columnName;
            parameters[index++].Value =description;
            parameters[index++].Value = int.Parse(ID);
            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0;
        }

        /// <summary>
        /// 删除指定
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns></returns>
        public bool Delete(int ID)
        {
            // Returns true only when a row with this ID existed and was removed.
            string strSql = "DELETE FROM [DataFieldEntity] WHERE ID=@ID";

            SQLiteParameter[] parameters = {
					    new SQLiteParameter("@ID", DbType.Int32)};
            int index=0;
            parameters[index++].Value = ID;
            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0;
        }


        /// <summary>
        /// 删除指定的数据字段
        /// </summary>
        /// <param name="where">删除条件</param>
        /// <returns></returns>
        public bool Delete(string where)
        {
            // The condition text follows WHERE as given, so it must be a complete SQLite
            // expression. Example: "TBID=5" removes every field of table 5 and returns true if any
            // existed.
            string strSql = "DELETE FROM [DataFieldEntity] WHERE " + where;
            return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql) > 0;
        }

        /// <summary>
        /// 获取单个实体
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns></returns>
        public DataFieldEntity GetModel(int ID)
        {
            string strSql = "SELECT ID,DBID,TBID,Name,Nickname,IsIncluded,FieldIndex,FieldType,FieldLen,FieldRemark,FieldColumnDef,FieldNullable,IsPrimaryKey,Guid FROM [DataFieldEntity] WHERE ID=@ID";

            SQLiteParameter[] parameters = {
					    new SQLiteParameter("@ID", DbType.Int32)};
            int index=0;
            parameters[index++].Value = ID;
            // Reads columns by position, so the SELECT list above and the assignment order below
            // must stay in step. Null columns are skipped and keep the entity's defaults. If no
            // row matches, the loop never runs and a blank entity is returned, not null.
            using (IDataReader reader = DbHelperSQLite.ExecuteReader(CommandType.Text, strSql, parameters))
            {
                DataFieldEntity entity = new DataFieldEntity();

                // Starts at -1 because each read pre-increments, so the first read uses ordinal 0
                // (ID).
                int i = -1;
                while (reader.Read())
                {
                    if (!reader.IsDBNull(++i)) entity.ID = reader.GetInt32(i);
                    if (!reader.IsDBNull(++i)) entity.DBID = reader.GetInt32(i);
                    if (!reader.IsDBNull(++i)) entity.TBID = reader.GetInt32(i);
                    if (!reader.IsDBNull(++i)) entity.Name = reader.GetString(i);
                    if (!reader.IsDBNull(++i)) entity.Nickname = reader.GetString(i);
                    if (!reader.IsDBNull(++i)) entity.IsIncluded = reader.GetBoolean(i);
                    if (!reader.IsDBNull(++i)) entity.FieldIndex = reader.GetInt32(i);
                    if (!reader.IsDBNull(++i)) entity.FieldType = reader.GetString(i);
                    if (!reader.IsDBNull(++i)) entity.FieldLen = reader.GetInt32(i);
                    if (!reader.IsDBNull(++i)) entity.FieldRemark = reader.GetString(i);
                    if (!reader.IsDBNull(++i)) entity.FieldColumnDef = reader.GetString(i);
                    if (!reader.IsDBNull(++i)) entity.FieldNullable = reader.GetBoolean(i);
                    if (!reader.IsDBNull(++i)) entity.IsPrimaryKey = reader.GetBoolean(i);
                    if (!reader.IsDBNull(++i)) entity.Guid = reader.GetGuid(i);
                }

                return entity;
            }
        }
        /// <summary>
        /// 提交数据字段修改
        /// </summary>
        /// <param name="e">数据字段实体</param>
        /// <returns>true/false</returns>
        public override bool Update(DataFieldEntity e)
        {
             // Overwrites every column except ID with the entity's values, matched by e.ID.
             // Returns true when a row was changed.
             string strSql="UPDATE [DataFieldEntity] SET DBID=@DBID,TBID=@TBID,Name=@Name,Nickname=@Nickname,IsIncluded=@IsIncluded,FieldIndex=@FieldIndex,FieldType=@FieldType,FieldLen=@FieldLen,FieldRemark=@FieldRemark,FieldColumnDef=@FieldColumnDef,FieldNullable=@FieldNullable,IsPrimaryKey=@IsPrimaryKey,Guid=@Guid WHERE ID=@ID";  
             SQLiteParameter[] parameters ={ 
				    new SQLiteParameter("@DBID", DbType.Int32),		    
				    new SQLiteParameter("@TBID", DbType.Int32),		    
				    new SQLiteParameter("@Name", DbType.String),		    
				    new SQLiteParameter("@Nickname", DbType.String),		    
				    new SQLiteParameter("@IsIncluded", DbType.Boolean),		    
				    new SQLiteParameter("@FieldIndex", DbType.Int32),		    
				    new SQLiteParameter("@FieldType", DbType.String),		    
				    new SQLiteParameter("@FieldLen", DbType.Int32),		    
				    new SQLiteParameter("@FieldRemark", DbType.String),		    
				    new SQLiteParameter("@FieldColumnDef", DbType.String),		    
				    new SQLiteParameter("@FieldNullable", DbType.Boolean),		    
				    new SQLiteParameter("@IsPrimaryKey", DbType.Boolean),		    
				    new SQLiteParameter("@Guid", DbType.Guid),		    
				    new SQLiteParameter("@ID", DbType.Int32)};				  
             // Values are set by array position, so these lines must follow the parameter array's
             // order; the names then bind them into the SQL.
             int index = 0;				  
			   parameters[index++].Value = e.DBID;				   
			   parameters[index++].Value = e.TBID;				   
			   parameters[index++].Value = e.Name;				   
			   parameters[index++].Value = e.Nickname;				   
			   parameters[index++].Value = e.IsIncluded;				   
			   parameters[index++].Value = e.FieldIndex;				   
			   parameters[index++].Value = e.FieldType;				   
			   parameters[index++].Value = e.FieldLen;				   
			   parameters[index++].Value = e.FieldRemark;				   
			   parameters[index++].Value = e.FieldColumnDef;				   
			   parameters[index++].Value = e.FieldNullable;				   
			   parameters[index++].Value = e.IsPrimaryKey;				   
			   parameters[index++].Value = e.Guid;				   
			   parameters[index++].Value = e.ID;				   
						
             return DbHelperSQLite.ExecuteSql(CommandType.Text,strSql,parameters)>0;
        }
        /// <summary>
        /// 插入数据字段
        /// </summary>
        /// <param name="e">数据字段实体</param>
        /// <returns>执行结果，失败返回-1</returns>	
		public override int Insert(DataFieldEntity e)
        {
             // ID is left out of the column list. The same command ends with select
             // last_insert_rowid(), which returns the rowid of the row just inserted on this
             // connection as the scalar result.
             string strSql="INSERT INTO [DataFieldEntity](DBID,TBID,Name,Nickname,IsIncluded,FieldIndex,FieldType,FieldLen,FieldRemark,FieldColumnDef,FieldNullable,IsPrimaryKey,Guid)"
                      +"VALUES(@DBID,@TBID,@Name,@Nickname,@IsIncluded,@FieldIndex,@FieldType,@FieldLen,@FieldRemark,@FieldColumnDef,@FieldNullable,@IsPrimaryKey,@Guid);select last_insert_rowid()";
             SQLiteParameter[] parameters ={ 
				    new SQLiteParameter("@DBID", DbType.Int32),		    
				    new SQLiteParameter("@TBID", DbType.Int32),		    
				    new SQLiteParameter("@Name", DbType.String),		    
				    new SQLiteParameter("@Nickname", DbType.String),		    
				    new SQLiteParameter("@IsIncluded", DbType.Boolean),		    
				    new SQLiteParameter("@FieldIndex", DbType.Int32),		    
				    new SQLiteParameter("@FieldType", DbType.String),		    
				    new SQLiteParameter("@FieldLen", DbType.Int32),		    
				    new SQLiteParameter("@FieldRemark", DbType.String),		    
				    new SQLiteParameter("@FieldColumnDef", DbType.String),		    
				    new SQLiteParameter("@FieldNullable", DbType.Boolean),		    
				    new SQLiteParameter("@IsPrimaryKey", DbType.Boolean),		    
				    new SQLiteParameter("@Guid", DbType.Guid)};				  
             int index = 0;				  
			   parameters[index++].Value = e.DBID;				   
			   parameters[index++].Value = e.TBID;				   
			   parameters[index++].Value = e.Name;				   
			   parameters[index++].Value = e.Nickname;				   
			   parameters[index++].Value = e.IsIncluded;				   
			   parameters[index++].Value = e.FieldIndex;				   
			   parameters[index++].Value = e.FieldType;				   
			   parameters[index++].Value = e.FieldLen;				   
			   parameters[index++].Value = e.FieldRemark;				   
			   parameters[index++].Value = e.FieldColumnDef;				   
			   parameters[index++].Value = e.FieldNullable;				   
			   parameters[index++].Value = e.IsPrimaryKey;				   
			   parameters[index++].Value = e.Guid;				   
						
             // The result is parsed as the new ID. When GetSingle returns null, the method
             // returns -1.
             object obj = DbHelperSQLite.GetSingle(CommandType.Text,strSql,parameters);
             // Example: a scalar 42 prints as "42" and parses to 42.
             if (obj != null)
                 return int.Parse(obj.ToString());
             else
                 return -1;
        }
		/// <summary>
        /// 删除数据字段
        /// </summary>
        /// <param name="e">数据字段实体</param>
        /// <returns>true/false</returns>		
		public override bool Delete(DataFieldEntity e)
        {
            // Only e.ID is read from the entity; its other fields have no effect.
            string strSql = "DELETE FROM [DataFieldEntity] WHERE ID=@ID";       
            SQLiteParameter[] parameters = { 
                    new SQLiteParameter("@ID", DbType.Int32)};	
                int index = 0;
                parameters[index++].Value = e.ID;
                return DbHelperSQLite.ExecuteSql(CommandType.Text, strSql, parameters) > 0;        }   
    
    }
}
