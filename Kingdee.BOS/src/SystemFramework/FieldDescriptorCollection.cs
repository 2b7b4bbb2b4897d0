/*
 * Keeps FieldDescriptor objects in a SortedList keyed by FullName, so a descriptor can be found by
 * its path or by its sorted position.
 */
using System.Collections;
namespace Kingdee.BOS.SystemFramework
{
	/// <summary>
	/// 用于存放解析后的FieldDesriptor对象集合
	/// </summary>
	public class FieldDescriptorCollection : SortedList
	{
		public new FieldDescriptor this[string fullName]
		{
			get
			{
				return (FieldDescriptor)base[fullName];
			}
		}

		public FieldDescriptor this[int index]
		{
			get
			{
				return (FieldDescriptor)base.GetByIndex(index);
			}
		}

		public void Add(FieldDescriptor item)
		{
			// SortedList rejects duplicate keys, so adding a second descriptor with the same
			// FullName throws.
			base.Add(item.FullName,item);
		}
	}
}
