/*
 * Parameter data types used by both IParameter.DataType and IMethod.ReturnType; the values are
 * numbered implicitly from zero.
 */
namespace Kingdee.BOS.SystemFramework
{
    public enum ParameterType
    {
        STRING,
        FLOAT,
        INTEGER,
        REFERENCE,
        DATETIME,
        BOOLEAN,
        PERFORMER,
        ENUM,
        ARRAY,
        LIST,
        OBJECT
    }
}
