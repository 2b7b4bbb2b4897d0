/*
 * Describes a named method through its parameters, its return type and a sequence number.
 */
namespace Kingdee.BOS.SystemFramework
{
    public interface IMethod
    {
        string Name { get; set; }

        IParameterCollection Parameters { get; }

        ParameterType ReturnType { get; set; }

        int Sequence { get; set; }
    }
}
