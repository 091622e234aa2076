/*
 * Gives every entity an integer ID kept in a private field; the property is virtual, so a derived
 * entity can override it and keep the value in its own storage.
 */
using System.Data.SqlClient;

namespace DevelopHelper.Base
{
    /// <summary>
    /// 实体基类，所有实体类都必须继承自该类
    /// </summary>
    public abstract class EntityBase
    {

        private int _id;
        /// <summary>
        /// 编号
        /// </summary>
        virtual public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 基类构造
        /// </summary>
        protected EntityBase()
        {


        }

        
    }
}
