/*
 * A non-generic list of parameters, read by integer position or by string key.
 */
namespace Kingdee.BOS.SystemFramework
{
    using System.Collections;

    public interface IParameterCollection : IList, ICollection, IEnumerable
    {
        IParameter this[int index] { get; }

        IParameter this[string keyValue] { get; }
    }
}
