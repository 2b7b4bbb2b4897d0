using System.Collections;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// IColumnCollection
    /// </summary>
	public interface IColumnCollection : IList
	{
		/// <summary>
		/// 按位置取对象
		/// </summary>
		IColumn this [int index] 
		{ 
			get;
		}

		/// <summary>
		/// 按KEY取对象
		/// </summary>
		IColumn this [string keyValue]
		{ 
			get;
		}
	}
}
