/*
 * A named function holding a read-only collection of its operates.
 */
namespace Kingdee.BOS.SystemFramework
{
    public interface IFunction
    {
        IOperateCollection Operates { get; }

        string Name { get; set; }
    }
}
