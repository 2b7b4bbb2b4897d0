/*
 * A non-generic list of indexes, read by integer position or looked up by name.
 */
namespace Kingdee.BOS.SystemFramework
{
    using System.Collections;

    public interface IIndexCollection : IList, ICollection, IEnumerable
    {
        IIndex GetIndexByName(string name);

        IIndex this[int index] { get; }
    }
}
