/*
 * A non-generic list of enum items, read by position or by string key, or looked up by integer
 * value.
 */
namespace Kingdee.BOS.SystemFramework
{
    using System.Collections;

    public interface IEnumItemCollection : IList, ICollection, IEnumerable
    {
        IEnumItem GetItemByValue(int value);

        IEnumItem this[int index] { get; }

        IEnumItem this[string keyValue] { get; }
    }
}
