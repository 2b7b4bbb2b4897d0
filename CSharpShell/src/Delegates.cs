/*
 * Handler signature taking a function name and arguments, returning a bool and an out result.
 */
namespace Kingdee.BOS.SystemFramework.CSharpShell
{
    public delegate bool EvalSpecialFunctionEventHanlder(string funcName, object[] paramArray, out object rtnValue);

}
