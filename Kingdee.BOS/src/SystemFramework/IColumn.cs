namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// IColumn
    /// </summary>
    public interface IColumn
    {
        #region Property

        /// <summary>
        /// 字段名
        /// </summary>
        string Name
    	{
    		get; set;
        }

		/// <summary>
		/// 数据类型
		/// </summary>
        KDDataType DataType
		{
			get; set;
		}

		/// <summary>
		/// 最大长度
		/// </summary>
        int DataLength
		{
		    // DataLength is an int, while Precision and Scale below are bytes, limited to 0–255.
		    get; set;
		}

		/// <summary>
		/// 精度
		/// </summary>
		byte Precision
		{
		    get; set;
		}

		/// <summary>
		/// 有效数字
		/// </summary>
		byte Scale
		{
		    get; set;
		}

		/// <summary>
		/// 缺省值
		/// </summary>
		string DefaultValue
		{
		    get; set;
		}

		/// <summary>
		/// 是否是主键
		/// </summary>
		bool IsPrimaryKey
		{
		    get; set;
		}

		/// <summary>
		/// 是否多语
		/// </summary>
		bool IsMultiLang
		{
		    get; set;
		}

		/// <summary>
		/// 是否允许空
		/// </summary>
		bool IsAllowNull
		{
		    get; set;
		}
		#endregion
	}
}
