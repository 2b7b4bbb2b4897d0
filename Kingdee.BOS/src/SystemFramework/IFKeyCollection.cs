/*
 * A non-generic list of IFKey entries, read by integer position or looked up by name.
 */
namespace Kingdee.BOS.SystemFramework
{
    using System.Collections;

    public interface IFKeyCollection : IList, ICollection, IEnumerable
    {
        IFKey GetFKeyByName(string name);

        IFKey this[int index] { get; }
    }
}
