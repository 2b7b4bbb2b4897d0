/*
 * Parameter modes used by IParameter.Mode: IN, OUT and INOUT.
 */
namespace Kingdee.BOS.SystemFramework
{
    public enum ParameterMode
    {
        IN,
        OUT,
        INOUT
    }
}
