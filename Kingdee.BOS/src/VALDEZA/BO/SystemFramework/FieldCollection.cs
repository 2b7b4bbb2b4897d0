/*
 * Typed list of Field objects that also answers IFieldCollection, the interface through which
 * FieldDescriptor looks fields up by name. Editing and positional access use the base List, and
 * name lookup uses the base CoreCollection.
 */
using System;
using Kingdee.BOS.SystemFramework;
namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	/// <summary>
	/// 字段集合
	/// </summary>
	[Serializable]
	public class FieldCollection : CoreCollectionBase,IFieldCollection
	{
		public Field this[int index]
		{
			get{return (Field)this.List[index];}
		}

		public Field this[string name]
		{
			get{return (Field)this.CoreCollection[name];}
		}

		#region 集合成员
		public int Add(Field item)
		{
			return List.Add(item);
		}

		public void Insert(int index,Field item)
		{
			List.Insert(index,item);
		}

		public void Remove(Field item)
		{
			List.Remove(item);
		}

		public int IndexOf(Field item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(Field item)
		{
			return List.Contains(item);
		}

		#endregion
		#region IFieldCollection 成员

		IField IFieldCollection.this[int index]
		{
			get { return this[index]; }
		}

		/// <summary>
		/// Name lookup goes through the string indexer, so whatever CoreCollection holds under that
		/// name is cast to Field and passed back.
		/// </summary>
		IField IFieldCollection.GetFieldByName(string name)
		{
			return this[name];
		}
		#endregion

		public override Type ChildType
		{
			get { return typeof(Field); }
		}
	}
}
