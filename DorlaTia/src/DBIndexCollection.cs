using System.Collections;

namespace DorlaTia
{
	/// <summary>
	/// 索引集合类。
	/// </summary>
	public class DBIndexCollection : CollectionBase
	{
		/// <summary>
		/// 索引
		/// </summary>
		public DBIndex this[int index]
		{ 
			get
			{ 
				return (DBIndex)(base.List[index]); 
			} 
		} 

		/// <summary>
		/// 加入新的索引
		/// </summary>
		public int Add( DBIndex col )
		{ 
			// Returns the new index's position; a null entry is rejected.
			return base.List.Add( col );
		}

		/// <summary>
		/// 删除索引
		/// </summary>
		public void Remove( DBIndex col )
		{ 
			// An index not in the list raises ArgumentException.
			base.List.Remove( col );
		} 
	}
}
