/*
 * Describes a parameter by name, data type, IN/OUT/INOUT mode and initial value as text, with a
 * read-only business object reference.
 */
namespace Kingdee.BOS.SystemFramework
{
    public interface IParameter
    {
        IBusinessObject BusinessObject { get; }

        ParameterType DataType { get; set; }

        string InitialValue { get; set; }

        ParameterMode Mode { get; set; }

        string Name { get; set; }
    }
}
