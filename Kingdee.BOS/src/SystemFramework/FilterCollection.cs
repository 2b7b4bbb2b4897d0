/*
 * Typed list of Filter objects built on CoreCollectionBase, with a free-form Format string kept
 * alongside it. Add, Insert, Remove, IndexOf and Contains pass straight to the base List, while
 * the string indexer reads the base CoreCollection instead.
 */
using System;
namespace Kingdee.BOS.SystemFramework
{
	/// <summary>
	/// 过滤条件集合
	/// </summary>
	[Serializable]
	public class FilterCollection : CoreCollectionBase
	{
		#region 数据成员
		private string _format = null;
		public string Format
		{
			get { return _format; }
			set { _format = value; }
		}
		#endregion

		#region 成员访问
		public Filter this[int index]
		{
			get { return (Filter)(this.List[index]); }
		}

		public Filter this[string name]
		{
			get { return (Filter)(this.CoreCollection[name]); }
		}
		#endregion	


		#region 集合成员
		public int Add(Filter item)
		{
			// Returns the position the base list gave the new filter.
			return List.Add(item);
		}

		public void Insert(int index,Filter item)
		{
			List.Insert(index,item);
		}

		public void Remove(Filter item)
		{
			List.Remove(item);
		}

		public int IndexOf(Filter item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(Filter item)
		{
			return List.Contains(item);
		}

		#endregion	

		//元数据类型
		public override Type ChildType
		{
			// Tells the base collection that its children are Filter objects.
			get { return typeof(Filter); }
		}

		//KeyFieldName,闲置不用
		public override string KeyFieldName
		{
			get { return null; }
		}

	}
}
