using System;

namespace Kingdee.BOS.SystemFramework
{
	/// <summary>
	/// 选择器集合类
	/// </summary>
	public class SelectorCollection : System.Collections.CollectionBase
	{
        
		#region Common Functions
		/// <summary>
		/// indexer
		/// </summary>
		public Selector this[int index]
		{
			// Items added through the IList interface are not type-checked. The cast throws
			// InvalidCastException for anything but a Selector.
			get { return (Selector)List[index]; }
		}

		/// <summary>
		/// Add
		/// </summary>
		public int Add(Selector item)
		{
			return List.Add(item);
		}

		/// <summary>
		/// Insert
		/// </summary>
		public void Insert(int index, Selector item)
		{
			List.Insert(index,item);
		}

		/// <summary>
		/// Remove
		/// </summary>
		public void Remove(Selector item)
		{ 
			List.Remove(item);
		}

		/// <summary>
		/// IndexOf
		/// </summary>
		public int IndexOf(Selector item)
		{ 
			return List.IndexOf(item); 
		}

		/// <summary>
		/// Contains
		/// </summary>
		public bool Contains(Selector item)
		{ 
			return List.Contains(item);
		}
		#endregion
	}
}
