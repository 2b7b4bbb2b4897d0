/*
 * Holds a CodeDom expression node that its comments describe as a type conversion, pairing the
 * expression to convert with a target type reference. Nothing checks either part, so both may stay
 * null.
 */
#region

using System.CodeDom;

#endregion

namespace Kingdee.BOS.SystemFramework.CSharpShell.CodeDom
{
    /// <summary>
    /// 表示类型转换表达式
    /// </summary>
    public class CodeAsTypeExpression : CodeExpression
    {
        /// <summary>
        /// Stays null after the parameterless constructor until Left is assigned, and the getter
        /// returns it as is with no default.
        /// </summary>
        private CodeExpression _left = null;
        private CodeTypeReferenceExpression _typeRefExpr = null;

        /// <summary>
        /// 初始化一个类型转换表达式的新实例
        /// </summary>
        public CodeAsTypeExpression()
        {
        }

        /// <summary>
        /// 初始化一个类型转换表达式的新实例
        /// </summary>
        /// <param name="left">需要进行类型转换的字面表达式</param>
        /// <param name="typeRefExpr">目标类型</param>
        public CodeAsTypeExpression(CodeExpression left, CodeTypeReferenceExpression typeRefExpr)
        {
            this._left = left;
            this._typeRefExpr = typeRefExpr;
        }

        /// <summary>
        /// 需要进行类型转换的字面表达式
        /// </summary>
        public CodeExpression Left
        {
            get { return _left; }
            set { _left = value; }
        }

        /// <summary>
        /// 目标类型
        /// </summary>
        public CodeTypeReferenceExpression TypeReference
        {
            get { return _typeRefExpr; }
            set { _typeRefExpr = value; }
        }
    }
}
