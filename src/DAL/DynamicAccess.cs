/*
 * Reads and writes rows of the DynamicEntity table through the static DbHelperSQLite helper and
 * maps each row to a DynamicEntity model. Rows point to a parent row through ParentID, which
 * DeleteChild uses, and GetList returns rows ordered by SeqNo. Insert and Add both add rows.
 * Insert binds every text field and returns the new ID; Add writes only the non-null text fields
 * plus ParentID and SeqNo, and returns nothing. GetModel and DataTableToList share one
 * row-to-model mapping that expects the nine columns GetList selects.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Collections.Generic;
using DevelopHelper.Model;
using HyLis.DBUtility;

namespace DevelopHelper.DAL {
    /// <summary>
    /// 数据访问类:DynamicEntity
    /// </summary>
    public class DynamicAccess {
        #region [ 重整数据部分 ]
        public int Insert(DevelopHelper.Model.DynamicEntity entity) {
            // Both statements run in one call, and the trailing select last_insert_rowid() makes
            // the single returned value the ID just given to the row. SeqNo is not in the column
            // list.
            string sql = "INSERT INTO [DynamicEntity](Name,Nickname,Description,BeginText,MiddleText,EndText,ParentID) VALUES (@Name,@Nickname,@Description,@BeginText,@MiddleText,@EndText,@ParentID);select last_insert_rowid()";
            SQLiteParameter[] parameters = {
				new SQLiteParameter("@Name", System.Data.DbType.String),
				new SQLiteParameter("@Nickname", System.Data.DbType.String),
				new SQLiteParameter("@Description", System.Data.DbType.String),
				new SQLiteParameter("@BeginText", System.Data.DbType.String),
				new SQLiteParameter("@MiddleText", System.Data.DbType.String),
				new SQLiteParameter("@EndText", System.Data.DbType.String),
				new SQLiteParameter("@ParentID", System.Data.DbType.Int32)
            };
            // Values are assigned by position, so this order must match the parameter array above.
            int parameter_index = 0;
            parameters[parameter_index++].Value = entity.Name;
            parameters[parameter_index++].Value = entity.Nickname;
            parameters[parameter_index++].Value = entity.Description;
            parameters[parameter_index++].Value = entity.BeginText;
            parameters[parameter_index++].Value = entity.MiddleText;
            parameters[parameter_index++].Value = entity.EndText;
            parameters[parameter_index++].Value = entity.ParentID;            

            object objResult = DbHelperSQLite.GetSingle(System.Data.CommandType.Text, sql, parameters);           
            // A null result yields -1; otherwise the returned text is parsed, so a returned 42
            // gives 42.
            if (objResult != null) {                
                return int.Parse(objResult.ToString());
            } else {
                return -1;
            }
        }
        #endregion

        #region [ 基本操作 ]

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">一个要增加的DynamicEntity的实例对象</param>
        public void Add(DynamicEntity model) {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strColumns = new StringBuilder();
            StringBuilder strValues = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // Each non-null text field adds its column name and a matching @ placeholder to the
            // two lists in the same order. Null fields are left out of the statement entirely.
            if (model.Name != null) {
                strColumns.Append("Name,");
                strValues.Append("@Name,");
                parameters.Add(new SQLiteParameter("@Name", model.Name));
            }
            if (model.Nickname != null) {
                strColumns.Append("Nickname,");
                strValues.Append("@Nickname,");
                parameters.Add(new SQLiteParameter("@Nickname", model.Nickname));
            }
            if (model.Description != null) {
                strColumns.Append("Description,");
                strValues.Append("@Description,");
                parameters.Add(new SQLiteParameter("@Description", model.Description));
            }
            if (model.BeginText != null) {
                strColumns.Append("BeginText,");
                strValues.Append("@BeginText,");
                parameters.Add(new SQLiteParameter("@BeginText", model.BeginText));
            }
            if (model.MiddleText != null) {
                strColumns.Append("MiddleText,");
                strValues.Append("@MiddleText,");
                parameters.Add(new SQLiteParameter("@MiddleText", model.MiddleText));
            }
            if (model.EndText != null) {
                strColumns.Append("EndText,");
                strValues.Append("@EndText,");
                parameters.Add(new SQLiteParameter("@EndText", model.EndText));
            }
            // ParentID and SeqNo are always written, as int literals rather than parameters, so
            // both lists end with a comma that the Remove calls strip. Example: Name "A", the
            // other texts null, ParentID 3 and SeqNo 2 give insert into
            // DynamicEntity(Name,ParentID,SeqNo) values (@Name,3,2).
            strColumns.Append("ParentID,");
            strValues.Append(model.ParentID + ",");
            strColumns.Append("SeqNo,");
            strValues.Append(model.SeqNo + ",");
            strSql.Append("insert into DynamicEntity(");
            strSql.Append(strColumns.ToString().Remove(strColumns.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strValues.ToString().Remove(strValues.Length - 1));
            strSql.Append(")");
            DbHelperSQLite.ExecuteSql(CommandType.Text, strSql.ToString(), parameters.ToArray());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model">一个要更新的DynamicEntity的实例对象</param>
        public void Update(DynamicEntity model) {
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            strSql.Append("update DynamicEntity set ");
            // Only non-null text fields are set, so null keeps the stored value, while an empty
            // string overwrites it.
            if (model.Name != null) {
                strSql.Append("Name=@Name,");
                parameters.Add(new SQLiteParameter("@Name", model.Name));
            }
            if (model.Nickname != null) {
                strSql.Append("Nickname=@Nickname,");
                parameters.Add(new SQLiteParameter("@Nickname", model.Nickname));
            }
            if (model.Description != null) {
                strSql.Append("Description=@Description,");
                parameters.Add(new SQLiteParameter("@Description", model.Description));
            }
            if (model.BeginText != null) {
                strSql.Append("BeginText=@BeginText,");
                parameters.Add(new SQLiteParameter("@BeginText", model.BeginText));
            }
            if (model.MiddleText != null) {
                strSql.Append("MiddleText=@MiddleText,");
                parameters.Add(new SQLiteParameter("@MiddleText", model.MiddleText));
            }
            if (model.EndText != null) {
                strSql.Append("EndText=@EndText,");
                parameters.Add(new SQLiteParameter("@EndText", model.EndText));
            }
            // ParentID and SeqNo are always assigned, so there is always a trailing comma to
            // remove.
            strSql.Append("ParentID=" + model.ParentID + ",");
            strSql.Append("SeqNo=" + model.SeqNo + ",");
            // Removes the comma after the last assignment. Example: Name "A", ParentID 0, SeqNo 5
            // and ID 7 give update DynamicEntity set Name=@Name,ParentID=0,SeqNo=5 where ID=7.
            int lastComma = strSql.ToString().LastIndexOf(",");
            strSql.Remove(lastComma, 1);
            strSql.Append(" where ID=" + model.ID + " ");
            DbHelperSQLite.ExecuteSql(CommandType.Text, strSql.ToString(), parameters.ToArray());
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="ID">ID</param>
        public void Delete(string ID) {
            StringBuilder strSql = new StringBuilder();
            // Removes only the row with this ID; rows naming it as ParentID remain unless
            // DeleteChild is called with the same ID.
            strSql.Append("delete from DynamicEntity ");
            strSql.Append(" where ID=@ID");
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@ID", DbType.Int32)
            };
            parameters[0].Value = ID;
            DbHelperSQLite.ExecuteSql(CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// Deletes the rows whose ParentID equals ID, one level only; their own children are not
        /// touched.
        /// </summary>
        public void DeleteChild(string ID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from DynamicEntity ");
            strSql.Append(" where ParentID=@ParentID");
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@ParentID", DbType.Int32)
            };
            parameters[0].Value = ID;
            DbHelperSQLite.ExecuteSql(CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns>一个新生成的DynamicEntity对象，代表当前查询的一条记录</returns>
        public DynamicEntity GetModel(string ID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" ID,Name,Nickname,Description,BeginText,MiddleText,EndText,ParentID,SeqNo ");
            strSql.Append(" from DynamicEntity ");
            strSql.Append(" where ID=@ID ");
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@ID", DbType.Int32)
            };
            parameters[0].Value = ID;
            DynamicEntity model = new DynamicEntity();
            DataSet ds = DbHelperSQLite.Query(CommandType.Text, strSql.ToString(), parameters);
            // When no row matches, the result is null rather than an empty model.
            if (ds.Tables[0].Rows.Count > 0) {
                model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                model.Nickname = ds.Tables[0].Rows[0]["Nickname"].ToString();
                model.Description = ds.Tables[0].Rows[0]["Description"].ToString();
                model.BeginText = ds.Tables[0].Rows[0]["BeginText"].ToString();
                model.MiddleText = ds.Tables[0].Rows[0]["MiddleText"].ToString();
                model.EndText = ds.Tables[0].Rows[0]["EndText"].ToString();
                // ParentID goes through int.Parse, so the row must hold a value. SeqNo is
                // optional: a database NULL prints as "", which leaves the model's default.
                model.ParentID = int.Parse(ds.Tables[0].Rows[0]["ParentID"].ToString());
                if (ds.Tables[0].Rows[0]["SeqNo"].ToString() != "") {
                    model.SeqNo = int.Parse(ds.Tables[0].Rows[0]["SeqNo"].ToString());
                }
                return model;
            } else {
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>返回Dataset结果集</returns>
        public DataSet GetList(string strWhere) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,Name,Nickname,Description,BeginText,MiddleText,EndText,ParentID,SeqNo ");
            strSql.Append(" FROM DynamicEntity ");
            // strWhere is placed into the SQL text as written, for example "ParentID=3". A
            // whitespace-only value returns all rows, and strWhere must not be null because Trim
            // is called on it.
            if (strWhere.Trim() != "") {
                strSql.Append(" where " + strWhere);
            }
            // Rows are ordered by SeqNo, and GetModelList keeps that order.
            strSql.Append(" order by SeqNo ");
            return DbHelperSQLite.Query(strSql.ToString());
        }
        /// <summary>
        /// 获得实体列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        public List<DynamicEntity> GetModelList(string strWhere) {
            DataSet ds = GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 把DataTable数据集转换为实体List
        /// </summary>
        public List<DynamicEntity> DataTableToList(DataTable dt) {
            List<DynamicEntity> modelList = new List<DynamicEntity>();
            int rowsCount = dt.Rows.Count;
            // An empty table gives an empty list, never null.
            if (rowsCount > 0) {
                DynamicEntity model;
                for (int i = 0; i < rowsCount; i++) {
                    model = new DynamicEntity();
                    // Uses the same mapping as GetModel: ID and ParentID must parse as integers,
                    // and an empty SeqNo keeps the default.
                    model.ID = int.Parse(dt.Rows[i]["ID"].ToString());
                    model.Name = dt.Rows[i]["Name"].ToString();
                    model.Nickname = dt.Rows[i]["Nickname"].ToString();
                    model.Description = dt.Rows[i]["Description"].ToString();
                    model.BeginText = dt.Rows[i]["BeginText"].ToString();
                    model.MiddleText = dt.Rows[i]["MiddleText"].ToString();
                    model.EndText = dt.Rows[i]["EndText"].ToString();
                    model.ParentID = int.Parse(dt.Rows[i]["ParentID"].ToString());
                    if (dt.Rows[i]["SeqNo"].ToString() != "") {
                        model.SeqNo = int.Parse(dt.Rows[i]["SeqNo"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            return modelList;            
        }
        #endregion

    }
}
