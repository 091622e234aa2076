/*
 * Declares an insert operation on entities derived from EntityBase, returning an int.
 */
namespace DevelopHelper.Base
{
    internal interface IInsert<P> where P : EntityBase
    {
        int Insert(P e);
    }
}
