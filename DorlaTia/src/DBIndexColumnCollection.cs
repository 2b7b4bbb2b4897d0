using System.Collections;

namespace DorlaTia
{
	/// <summary>
	/// 数据列集合类。
	/// </summary>
	public class DBIndexColumnCollection : CollectionBase
	{
		/// <summary>
		/// 数据列
		/// </summary>
		public DBIndexColumn this[int index]
		{ 
			get
			{ 
				return (DBIndexColumn)(base.List[index]); 
			} 
		} 

		/// <summary>
		/// 加入新的列
		/// </summary>
		public int Add( DBIndexColumn col )
		{ 
			// The return value is the column's position in the list.
			return base.List.Add( col );
		}

		/// <summary>
		/// 删除列
		/// </summary>
		public void Remove( DBIndexColumn col )
		{ 
			// Throws ArgumentException if this column was never added.
			base.List.Remove( col );
		} 
	}
}
