/*
 * A non-generic list of methods, read by integer position or looked up by name.
 */
namespace Kingdee.BOS.SystemFramework
{
    using System.Collections;

    public interface IMethodCollection : IList, ICollection, IEnumerable
    {
        IMethod GetMethodByName(string name);

        IMethod this[int index] { get; }
    }
}
