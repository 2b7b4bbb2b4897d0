/*
 * Contract for turning expression text into a CodeDOM expression tree or into a token array.
 */
using System.CodeDom;

namespace Kingdee.BOS.SystemFramework.CSharpShell
{
    public interface ICodeExpressionParser
    {

        CodeExpression Parse(string text);
        Token[] GetTokenArray(string text);
    }

}
