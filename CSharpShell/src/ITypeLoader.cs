/*
 * Contract for resolving a type name to a Type; Interpreter hands it to the interpreting engine.
 */
using System;

namespace Kingdee.BOS.SystemFramework.CSharpShell
{

    public interface ITypeLoader
    {
        Type LoadType(string typeName);
    }
}
