/*
 * Declares an update operation on entities derived from EntityBase, returning a bool.
 */
namespace DevelopHelper.Base
{
    internal interface IUpdate<P> where P : EntityBase
    {
        bool Update(P e);
    }
}
