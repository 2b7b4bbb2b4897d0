/*
 * A named operate holding a read-only collection of its parameters.
 */
namespace Kingdee.BOS.SystemFramework
{
    public interface IOperate
    {
        string Name { get; set; }

        IParameterCollection Parameters { get; }
    }
}
