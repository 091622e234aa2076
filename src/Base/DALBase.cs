/*
 * Base for data-access classes of an EntityBase subtype, requiring delete, insert and update
 * operations.
 */
namespace DevelopHelper.Base
{
    public abstract class DALBase<P> : IUpdate<P>, IInsert<P>, IDelete<P> where P: EntityBase
    {
        protected DALBase()
        {
        }

        public abstract bool Delete(P e);
        public abstract int Insert(P e);
        public abstract bool Update(P e);
    }
}
