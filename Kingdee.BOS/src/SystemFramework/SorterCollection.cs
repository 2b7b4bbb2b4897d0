using System;

namespace Kingdee.BOS.SystemFramework
{
	/// <summary>
	/// 排序器集合类
	/// </summary>
	[Serializable]
	public class SorterCollection : CoreCollectionBase
	{
		#region Common

		/// <summary>
		/// this
		/// </summary>
		public Sorter this[int index]
		{
			get	{ return (Sorter)List[index]; }
		}

		/// <summary>
		/// this
		/// </summary>
		public Sorter this[string name]
		{
			// Lookup by name is delegated to CoreCollection. KeyFieldName is null for sorters.
			get{ return (Sorter)CoreCollection[name]; }
		}

		/// <summary>
		/// Add
		/// </summary>
		public int Add(Sorter item)
		{
			return List.Add(item);
		}

		/// <summary>
		/// Insert
		/// </summary>
		public void Insert(int index, Sorter item)
		{
			List.Insert(index,item);
		}

		/// <summary>
		/// Remove
		/// </summary>
		public void Remove(Sorter item)
		{ 
			List.Remove(item);
		}

		/// <summary>
		/// IndexOf
		/// </summary>
		public int IndexOf(Sorter item)
		{ 
			return List.IndexOf(item); 
		}

		/// <summary>
		/// Contains
		/// </summary>
		public bool Contains(Sorter item)
		{ 
			return List.Contains(item);
		}

		/// <summary>
		/// ChildType
		/// </summary>
		public override System.Type ChildType
		{
			// This is the element type reported to the base collection.
			get{ return typeof(Sorter); }
		}

		/// <summary>
		/// KeyFieldName
		/// </summary>
		public override string KeyFieldName
		{
			// Sorters have no key field, so no element is identified by a key.
			get{ return null; }
		}
		#endregion
	}
}
