/*
 * Holds a CodeDom expression node made of a function name and an argument array, for abilities
 * that other expressions cannot describe. Neither getter hands out null: a missing name reads as
 * an empty string and a missing array reads as an empty one.
 */
#region

using System.CodeDom;

#endregion

namespace Kingdee.BOS.SystemFramework.CSharpShell.CodeDom
{
    /// <summary>
    /// 用于描述那些无法用一组表达式单独描述的特定能力的表达式
    /// </summary>
    public class CodeSpecialFunctionExpression : CodeExpression
    {
        private string _functionName;
        private CodeExpression[] _params;

        /// <summary>
        /// 用于描述那些无法用一组表达式单独描述的特定能力的表达式
        /// </summary>
        /// <param name="funcName">表达式（特定功能）名称</param>
        /// <param name="prams">参数列表</param>
        public CodeSpecialFunctionExpression(string funcName, CodeExpression[] prams)
        {
            _functionName = funcName;
            _params = prams;
        }

        /// <summary>
        /// 参数列表
        /// </summary>
        public CodeExpression[] Parameters
        {
            get
            {
                // The empty array is stored back into the field, so later reads return that same
                // instance.
                if (_params == null)
                    _params = new CodeExpression[] { };
                return _params;
            }
            set { _params = value; }
        }

        /// <summary>
        /// 表达式（特定功能）名称
        /// </summary>
        public string FunctionName
        {
            get
            {
                // Unlike Parameters, the field itself stays null here; only the returned value is
                // defaulted.
                if (_functionName == null)
                    return string.Empty;
                return _functionName;
            }
            set { _functionName = value; }
        }
    }
}
