/*
 * Wraps the base list as a typed collection of DBColumn, found by position or by name; the name
 * lookup scans in insertion order and throws when no column matches.
 */
using System;
using System.Collections;

namespace DorlaTia
{
	/// <summary>
	/// 数据列集合类。
	/// </summary>
	public class DBColumnCollection : CollectionBase
	{
		/// <summary>
		/// 数据列
		/// </summary>
		public DBColumn this[int index]
		{ 
			get
			{ 
				return (DBColumn)(base.List[index]); 
			} 
		} 

		/// <summary>
		/// 数据列
		/// </summary>
		public DBColumn this[string name] 
		{
			get
			{
				int nCount = base.List.Count;
				DBColumn dbColumn = null;
				for(int i=0; i<nCount;i++)
				{
					DBColumn tableColumn = (DBColumn)base.List[i];
					// Both names are lowercased, so "ID" finds "id"; the loop stops at the first
					// match, so a later column with the same name is never returned.
					if(tableColumn.Name.ToLower().Equals(name.ToLower()))
					{
						dbColumn = tableColumn;
						break;
					}
				}
				if(dbColumn == null)
					throw new Exception("can't find column:"+name);
				return dbColumn;
			}
		}

		/// <summary>
		/// 加入新的列
		/// </summary>
		public int Add( DBColumn col )
		{ 
			return base.List.Add( col );
		}

		/// <summary>
		/// 删除列
		/// </summary>
		public void Remove( DBColumn col )
		{ 
			base.List.Remove( col );
		} 
	}
}
