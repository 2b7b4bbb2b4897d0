/*
 * A non-generic list of fields, read by integer position or looked up by name.
 */
namespace Kingdee.BOS.SystemFramework
{
    using System.Collections;

    public interface IFieldCollection : IList, ICollection, IEnumerable
    {
        IField GetFieldByName(string name);

        IField this[int index] { get; }
    }
}
