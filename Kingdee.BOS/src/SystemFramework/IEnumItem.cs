namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// IEnumItem 的摘要说明。
    /// </summary>
    public interface IEnumItem
    {
        #region Property

        /// <summary>
        /// 本地化文本标签
        /// </summary>
        string Name
        {
            // Name is a localized label and may differ by language. Compare items by Value.
            get;
            set;
        }

        /// <summary>
        /// 该文本标签的唯一标识
        /// </summary>
        int Value
        {
            // Value is the unique identifier of the label.
            get;
            set;
        }

        #endregion

    }
}
