/*
 * A non-generic list of index columns, read by integer position or by string key.
 */
namespace Kingdee.BOS.SystemFramework
{
    using System.Collections;

    public interface IIndexColumnCollection : IList, ICollection, IEnumerable
    {
        IIndexColumn this[int index] { get; }

        IIndexColumn this[string keyValue] { get; }
    }
}
