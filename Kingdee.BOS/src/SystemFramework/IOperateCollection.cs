/*
 * A non-generic list of operates, read by integer position or by string key.
 */
namespace Kingdee.BOS.SystemFramework
{
    using System.Collections;

    public interface IOperateCollection : IList, ICollection, IEnumerable
    {
        IOperate this[int index] { get; }

        IOperate this[string keyValue] { get; }
    }
}
