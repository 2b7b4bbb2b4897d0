/*
 * Typed list of EnumItem objects that also serves them as IEnumItem through IEnumItemCollection.
 * Positional access and editing go through the base List, lookup by name goes through the base
 * CoreCollection, and lookup by value scans the items.
 */
using System;
using Kingdee.BOS.SystemFramework;
namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	/// <summary>
	/// 列举项集合
	/// </summary>
	[Serializable]
	public class EnumItemCollection : CoreCollectionBase, IEnumItemCollection
	{
		#region 数据成员
		public EnumItem this[int index]
		{
			get { return (EnumItem)(List[index]); }
		}

		public EnumItem this[string name]
		{
			get { return (EnumItem)(CoreCollection[name]); }
		}
		#endregion
		#region 集合成员
		public int Add(EnumItem item)
		{
			return List.Add(item);
		}

		public void Insert(int index,EnumItem item)
		{
			List.Insert(index,item);
		}

		public void Remove(EnumItem item)
		{
			List.Remove(item);
		}

		public int IndexOf(EnumItem item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(EnumItem item)
		{
			return List.Contains(item);
		}

		#endregion
		#region IEnumItemCollection 成员

		/// <summary>
		/// The explicit members forward to the typed indexers, so both views return the same
		/// objects.
		/// </summary>
		IEnumItem IEnumItemCollection.this[int index]
		{
			get { return this[index]; }
		}

		IEnumItem IEnumItemCollection.this[string name]
		{
			get { return this[name]; }
		}

		IEnumItem IEnumItemCollection.GetItemByValue(int value)
		{
			// Scans in list order, so with duplicate values the first match wins. Null comes back
			// when nothing matches; for example, asking for 7 when the items hold 0, 1 and 2
			// returns null.
			foreach (EnumItem item in this)
			{
				if (item.Value == value)
				{
					return item;
				}
			}
			return null;
		}
		#endregion

		public override Type ChildType
		{
			get { return typeof(EnumItem); }
		}
	}
}
