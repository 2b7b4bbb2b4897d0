using System.Collections;

namespace DorlaTia
{
	/// <summary>
	/// 数据列集合类。
	/// </summary>
	public class DBFKColumnCollection : CollectionBase
	{
		/// <summary>
		/// 数据列
		/// </summary>
		public DBFKColumn this[int index]
		{ 
			get
			{ 
				return (DBFKColumn)(base.List[index]); 
			} 
		} 

		/// <summary>
		/// 加入新的列
		/// </summary>
		public int Add( DBFKColumn col )
		{ 
			// Returns the index where the column was stored.
			return base.List.Add( col );
		}

		/// <summary>
		/// 删除列
		/// </summary>
		public void Remove( DBFKColumn col )
		{ 
			// CollectionBase throws ArgumentException when the column is not present.
			base.List.Remove( col );
		} 
	}
}
