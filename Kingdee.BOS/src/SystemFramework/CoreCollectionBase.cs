/*
 * Keeps an ordered list of core objects together with a parallel DataPackageCollection that holds
 * each object's data package at the same index. Every change made through the IList members goes
 * first to the inner list and the optional name table, then to the packages, so both stay aligned.
 * When KeyFieldName is not null, a hashtable maps the lowercased key value of each item to the
 * item, and that table backs lookup by name.
 */
using System;
using System.Collections;

namespace Kingdee.BOS.SystemFramework
{
	[Serializable]
	public abstract class CoreCollectionBase : ICoreCollection, IList, ICollection, IEnumerable
	{
		private ArrayList m_InnerList;
		private DataPackageCollection m_Datas;
		private Hashtable m_NameTable = null;
		private bool m_CanSearchByKey = false;

		public abstract Type ChildType
		{
			get;
		}

		protected CoreCollectionBase()
		{
			Initial();
		}

		/// <summary>
		/// KeyFieldName is virtual and is read while the base constructor runs, so an override must
		/// return its value without relying on fields set in the subclass constructor. An override
		/// that returns null turns off lookup by key.
		/// </summary>
		private void Initial()
		{
			m_InnerList = new ArrayList();
			if (KeyFieldName != null)
			{
				m_NameTable = new Hashtable();
				m_CanSearchByKey = true;
			}
		}

		public IList InnerList
		{
			get { return List; }
		}

		public bool CanSearchByKey
		{
			get { return m_CanSearchByKey; }
		}

		public virtual string KeyFieldName
		{
			get { return "Name"; }
		}

		#region ICoreCollection
		void ICoreCollection.SetDataPackages(DataPackageCollection datas)
		{
			System.Diagnostics.Debug.Assert(m_Datas == null, "Datas has value");
			m_Datas = datas;
		}

		/// <summary>
		/// The checks come before any change, so a null item, an item without ICoreObject, or a
		/// duplicate key leaves both lists unchanged. Keys are lowercased, so "Amount" and "amount"
		/// count as the same key and Hashtable.Add throws.
		/// </summary>
		void ICoreCollection.InnerInsert(int index, object data)
		{
			if (data == null)
				throw new Exception("can't add null VALDEZAObject");
			ICoreObject coreObject = data as ICoreObject;
			if (coreObject == null)
				throw new Exception("can't add object which hasn't implement ICoreObject");
			if (m_CanSearchByKey)
				m_NameTable.Add(coreObject.GetProperty(KeyFieldName).ToString().ToLower(), data);
			m_InnerList.Insert(index, data);
		}

		void ICoreCollection.InnerRemove(int index)
		{
			if (m_CanSearchByKey)
			{
				ICoreObject coreObject = m_InnerList[index] as ICoreObject;
				if (coreObject == null)
					throw new Exception("this collection contains a null value,index:" + index);
				m_NameTable.Remove(coreObject.GetData()[KeyFieldName].ToString().ToLower());
			}
			m_InnerList.RemoveAt(index);
		}

		void ICoreCollection.InnerClear()
		{
			if (m_CanSearchByKey)
				m_NameTable.Clear();
			m_InnerList.Clear();
		}

		object ICoreCollection.this[string name]
		{
			get
			{
				if (m_CanSearchByKey)
				{
					string key = name.ToLower();
					if (!m_NameTable.ContainsKey(key))
						throw new Exception("hasn't this keyword:" + name);
					return m_NameTable[key];
				}
				else
					throw new Exception("this collection hasn't set keyField,can't search by key");
			}
		}
		#endregion

		public DataPackageCollection DataPackages
		{
			get
			{
				// Created on first use and attached to this collection; SetDataPackages may hand
				// one in instead, but only while none exists yet.
				if (m_Datas == null)
				{
					m_Datas = new DataPackageCollection();
					m_Datas.Attach(this);
				}
				return m_Datas;
			}
		}

		public void RemoveAt(int index)
		{
			List.RemoveAt(index);
		}

		public int Count
		{
			get { return ((ICollection)List).Count; }
		}

		public void Clear()
		{
			List.Clear();
		}

		/// <summary>
		/// Moves one item in both lists: with items a, b, c, ChangeIndex(0, 2) removes a to leave
		/// b, c and then inserts it at 2, giving b, c, a.
		/// </summary>
		public void ChangeIndex(int oldIndex, int newIndex)
		{
			object item = m_InnerList[oldIndex];
			m_InnerList.RemoveAt(oldIndex);
			m_InnerList.Insert(newIndex, item);
			m_Datas.ChangeIndex(oldIndex, newIndex);
		}

		protected ICoreCollection CoreCollection
		{
			get { return this; }
		}

		protected IList List
		{
			get { return this; }
		}

		#region ICollection
		int ICollection.Count
		{
			get { return m_InnerList.Count; }
		}

		bool ICollection.IsSynchronized
		{
			get { return m_InnerList.IsSynchronized; }
		}

		object ICollection.SyncRoot
		{
			get { return m_InnerList.SyncRoot; }
		}

		void ICollection.CopyTo(Array array, int index)
		{
			m_InnerList.CopyTo(array, index);
		}
		#endregion

		#region IEnumerable
		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_InnerList.GetEnumerator();
		}
		#endregion

		#region IList
		/// <summary>
		/// Appends by inserting at the current count, so an add takes the same checked path as
		/// Insert and returns the new item's index.
		/// </summary>
		int IList.Add(object item)
		{
			int index = ((ICollection)List).Count;
			List.Insert(index, item);
			return index;
		}

		void IList.Insert(int index, object item)
		{
			((ICoreCollection)this).InnerInsert(index, item);
			ICoreObject coreObject = (ICoreObject)item;
			DataPackages.InnerInsert(index, coreObject.GetData());
		}

		void IList.Remove(object item)
		{
			// An item not in the list gives index -1, which the removal rejects with an exception.
			int index = List.IndexOf(item);
			List.RemoveAt(index);
		}

		void IList.RemoveAt(int index)
		{
			((ICoreCollection)this).InnerRemove(index);
			DataPackages.InnerRemove(index);
		}

		void IList.Clear()
		{
			((ICoreCollection)this).InnerClear();
			DataPackages.InnerClear();
		}

		bool IList.Contains(object item)
		{
			return m_InnerList.Contains(item);
		}

		int IList.IndexOf(object item)
		{
			return m_InnerList.IndexOf(item);
		}

		bool IList.IsFixedSize
		{
			get { return m_InnerList.IsFixedSize; }
		}

		bool IList.IsReadOnly
		{
			get { return m_InnerList.IsReadOnly; }
		}

		object IList.this[int index]
		{
			get { return m_InnerList[index]; }
			set
			{
				// Replacing is a removal followed by an insert, so the new value passes the same
				// checks and the name table drops the old key before it adds the new one.
				List.RemoveAt(index);
				List.Insert(index, value);
			}
		}
		#endregion
	}
}
