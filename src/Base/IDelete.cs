/*
 * Declares a delete operation on entities derived from EntityBase, returning a bool.
 */
namespace DevelopHelper.Base
{
    internal interface IDelete<P> where P : EntityBase
    {
        bool Delete(P e);
    }
}
