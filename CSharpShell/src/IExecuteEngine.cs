/*
 * Contract for evaluating a CodeDOM expression, optionally with a Hashtable context and assembly
 * references; Interpreter calls the three-argument form.
 */
using System.Collections;
using System.CodeDom;
using System.Collections.Specialized;

namespace Kingdee.BOS.SystemFramework.CSharpShell
{
    public interface IExecuteEngine
    {

        object Eval(CodeExpression express, Hashtable context);
        object Eval(CodeExpression express, Hashtable context, StringCollection referencedAssemblies);
        object Eval(CodeExpression express);
    }

}
