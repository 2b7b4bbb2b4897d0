#region

using System.CodeDom;

#endregion


namespace Kingdee.BOS.SystemFramework.CSharpShell.CodeDom
{
    /// <summary>
    /// 表示移位表达式
    /// </summary>
    public class CodeShiftExpression
    {
        /// <summary>
        /// 初始化一个移位表达式的新实例
        /// </summary>
        public CodeShiftExpression()
        {

        }
    }
}
