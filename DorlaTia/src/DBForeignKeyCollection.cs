using System.Collections;

namespace DorlaTia
{
	/// <summary>
	/// 外键集合类。
	/// </summary>
	public class DBForeignKeyCollection : CollectionBase
	{
		/// <summary>
		/// 外键
		/// </summary>
		public DBForeignKey this[int index]
		{ 
			get
			{ 
				return (DBForeignKey)(base.List[index]); 
			} 
		} 

		/// <summary>
		/// 加入新的外键
		/// </summary>
		public int Add( DBForeignKey col )
		{ 
			// The returned index is the key's position, usable with the indexer.
			return base.List.Add( col );
		}

		/// <summary>
		/// 删除外键
		/// </summary>
		public void Remove( DBForeignKey col )
		{ 
			// Removing a key that was never added throws ArgumentException.
			base.List.Remove( col );
		} 
	}
}
