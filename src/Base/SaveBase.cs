namespace DevelopHelper.Base
{
    /// <summary>
    /// Saves one entity through its DAL: an ID of 0 is inserted and takes the new ID, any other ID is updated.
    /// </summary>
    public class SaveBase<T, P>
        where T : EntityBase
        where P : DALBase<T>
    {
        private readonly P dal;

        public SaveBase(T entity, P dal)
        {
            Entity = entity;
            this.dal = dal;
        }

        public T Entity { get; private set; }

        /// <summary>
        /// True when the row was stored.
        /// </summary>
        public bool Save()
        {
            if (Entity.ID != 0)
            {
                return dal.Update(Entity);
            }
            int id = dal.Insert(Entity);
            if (id < 0) return false;
            Entity.ID = id;
            return true;
        }
    }
}
