/*
 * Exception type that Interpreter.Eval throws for any failure, carrying the expression text and
 * the original exception.
 */
using System;
using System.CodeDom;

namespace Kingdee.BOS.SystemFramework.CSharpShell
{

    public class CSharpShellException : Exception
    {

        public CSharpShellException(string message)
            : base(message)
    {}
    public CSharpShellException(string message, Exception innerException)
            : base(message, innerException)
        {}
    }

}
