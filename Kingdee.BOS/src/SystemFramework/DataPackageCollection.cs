/*
 * Keeps an ordered list of DataPackage rows, plus records of which rows were added and which
 * removed since the last AcceptChange, so callers can pull out added, deleted or modified subsets.
 * Public edits go through the IList implementation, which raises changing and changed events,
 * repeats the same index operation on an attached typed ICoreCollection, and then updates the
 * inner list and the records. The typed collection is bound once, by Attach, by Fill, or by
 * ChangeType creating it through reflection and filling it element by element from the packages.
 * IsLockedModify turns off the events and the add and delete records.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace Kingdee.BOS.SystemFramework
{
	
	/// <summary>
	/// 		DataPackageCollectionЃЌИљОнКЋЪ§ЕФЕїгУЯТгяОфЕФЕЅЮЛЃЌЕБЮЊIEntityObjectЕФЪБКђУЛга db ааЕФвтвхЃЌзЊЛЛЭъГЩКѓЪЧ ICoreObectЃЌИГжЕвВЪЧЁЃ
	/// </summary>
	[Serializable]
	public class DataPackageCollection:CollectionBase,IConvertible,IList,ISerializable
	{
		#region serialization items
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		public DataPackageCollection(SerializationInfo info,StreamingContext context)
		{
			// Restores the tracking lists, the bound typed collection, the element type and the
			// lock flag; the change-index flag and the accept guard start false.
			m_AddedList=(ArrayList)info.GetValue("m_AddedList",typeof(ArrayList));
			m_DeletedList=(ArrayList)info.GetValue("m_DeletedList",typeof(ArrayList));
			m_TypedData=(ICoreCollection)info.GetValue("m_TypedData",typeof(object));
			m_ElementType=(Type)info.GetValue("m_ElementType",typeof(Type));
			m_IsLockedModify=(bool)info.GetValue("m_IsLockedModify",typeof(bool));

			ArrayList innerList=(ArrayList)info.GetValue("CollectionBase+list",typeof(ArrayList));
			// The base class's private list field is overwritten by reflection with the saved
			// items, since CollectionBase offers no setter for it; this depends on that field
			// being named list.
			typeof(CollectionBase).InvokeMember("list",System.Reflection.BindingFlags.Instance|
				System.Reflection.BindingFlags.SetField|
				System.Reflection.BindingFlags.NonPublic,null,this,new object[]{(ArrayList)info.GetValue("CollectionBase+list",typeof(ArrayList))});
		}

		/// <summary>
		/// Serialization method.
		/// </summary>
		public void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			info.AddValue("m_AddedList",m_AddedList);
			info.AddValue("m_DeletedList",m_DeletedList);
			info.AddValue("m_TypedData",m_TypedData);
			info.AddValue("m_ElementType",m_ElementType);
			info.AddValue("m_IsLockedModify",m_IsLockedModify);
			// InnerList is saved under the same key the deserialization constructor reads back.
			info.AddValue("CollectionBase+list",InnerList);
		}
		#endregion
	
		#region private member
		[NonSerialized]
		private bool m_IsAcceptChanging=false;
		private bool m_IsLockedModify=false;
		/// <summary>
		/// Packages inserted since the last AcceptChange; a package added and then removed is
		/// dropped from here rather than recorded as deleted.
		/// </summary>
		private ArrayList m_AddedList;
		/// <summary>
		/// Packages removed since the last AcceptChange that were not themselves added in that
		/// period; GetDeletedCollection reads this list.
		/// </summary>
		private ArrayList m_DeletedList;
		/// <summary>
		/// Typed collection kept in step with this list; each IList edit is repeated on it at the
		/// same index.
		/// </summary>
		private ICoreCollection m_TypedData=null;
		/// <summary>
		/// Element type taken from the bound collection's ChildType; needed to convert each
		/// inserted package.
		/// </summary>
		private Type m_ElementType=null;
		/// <summary>
		/// Set by ChangeIndex and never cleared in this class.
		/// </summary>
		[NonSerialized]
		private bool m_IsChangedIndex=false;
		#endregion

		#region constructor
		/// <summary>
		/// Each row is wrapped in a new DataPackage and passed through List.Add, so rows loaded
		/// here land on the added list: a three-row table gives three packages all counted as added
		/// until AcceptChange.
		/// </summary>
		public DataPackageCollection(DataTable dt)
		{
			Initial();
			foreach(DataRow dr in dt.Rows)
				List.Add(new DataPackage(dr));
		}
		public DataPackageCollection(DataRow[] drs)
		{
			Initial();
			foreach(DataRow dr in drs)
				List.Add(new DataPackage(dr));
		}
		public DataPackageCollection()
		{
			Initial();
		}
		
		private void Initial()
		{
			m_DeletedList=new ArrayList();
			m_AddedList=new ArrayList();
		}
		#endregion

		#region indexers
		public DataPackage this[int index]
		{
			get
			{
				return (DataPackage)List[index];
			}
		}
		#endregion

		#region method
		/// <summary>
		/// List returns this, so Add, Insert, RemoveAt and Clear reach the explicit IList
		/// implementations below rather than CollectionBase's own.
		/// </summary>
		protected IList List { get { return this; } }
		public int Add(DataPackage dataPackage)
		{
			return List.Add(dataPackage);
		}
		public void Insert(int index,DataPackage dataPackage)
		{
			List.Insert(index,dataPackage);

		}
		/// <summary>
		/// Finds the package by IndexOf and removes it at that position through the tracked
		/// RemoveAt path.
		/// </summary>
		public void Remove(DataPackage dataPackage)
		{
			int index=0;
			index=List.IndexOf(dataPackage);
			List.RemoveAt(index);
		}
		public void RemoveAt(int index)
		{
			List.RemoveAt(index);
		}
		public void Clear()
		{
			List.Clear();
		}
		#endregion

		#region IList interface impment (collection modify)
		/// <summary>
		/// Add is an insert at the current count: appending to two items inserts at index 2 and
		/// returns 2.
		/// </summary>
		int System.Collections.IList.Add(object item)
		{
			int index=List.Count;
			List.Insert(index,item);
			return index;
		}

		/// <summary>
		/// The changing event fires first, then the typed collection gets its converted element,
		/// then the package is stored, and the changed event fires last. While locked, no events
		/// fire and the package does not go on the added list.
		/// </summary>
		void System.Collections.IList.Insert(int index,object item)
		{
			PackageCollectionChangeEventArgs e=null;
			if(!IsLockedModify)
			{
				e=new PackageCollectionChangeEventArgs(PackageCollectionChangeAction.Add
					,(DataPackage)item,index);
				OnCollectionChanging(e);
			}
			BOSErrorInfo.CheckParamNull(item,"item");

			
			#region  package to typeddata
			// When bound, the package is converted to the element type, with the collection's
			// connection info for entity collections, and inserted into the typed collection at
			// the same index so both lists stay aligned.
			if(m_TypedData!=null)
			{	
				BOSErrorInfo.CheckParamNull(m_ElementType,"m_ElementType");
				if(m_TypedData is IEntityCollection) //concrete entity
					m_TypedData.InnerInsert(index,((DataPackage)item).GetTypedData(m_ElementType,((IEntityCollection)m_TypedData).ConnectionInfo));
				else	
					m_TypedData.InnerInsert(index,((DataPackage)item).GetTypedData(m_ElementType));
			}
			#endregion
			
			InnerInsert(index,(DataPackage) item);			
			if(!IsLockedModify)	
				OnCollectionChanged(e);
		}

		/// <summary>
		/// The typed element is removed before the package, so both lists stay aligned by index;
		/// InnerRemove decides whether the package counts as deleted.
		/// </summary>
		void System.Collections.IList.RemoveAt(int index)
		{
			PackageCollectionChangeEventArgs e=null;
			if(!IsLockedModify)
			{
				object item=InnerList[index];
				e=new PackageCollectionChangeEventArgs(PackageCollectionChangeAction.Remove
					,(DataPackage)item,index);
				OnCollectionChanging(e);
			}
			if(m_TypedData!=null)
				m_TypedData.InnerRemove(index);
			InnerRemove(index);

			if(!IsLockedModify)	
				OnCollectionChanged(e);
		}
		/// <summary>
		/// Clears the typed collection and then this list; packages not added since the last
		/// AcceptChange are recorded as deleted.
		/// </summary>
		void System.Collections.IList.Clear()
		{
			PackageCollectionChangeEventArgs e=null;
			if(!IsLockedModify)
			{
				e=new PackageCollectionChangeEventArgs(PackageCollectionChangeAction.Clear);
				OnCollectionChanging(e);
			}
			if(m_TypedData!=null)
				m_TypedData.InnerClear();
			InnerClear();
			if(!IsLockedModify)	
				OnCollectionChanged(e);

		}
		#endregion

		public int IndexOf(DataPackage dataPackage)
		{
			BOSErrorInfo.CheckParamNull(dataPackage,"dataPackage");
			return List.IndexOf(dataPackage);
		}
		public bool Contains(DataPackage dataPackage)
		{
			BOSErrorInfo.CheckParamNull(dataPackage,"dataPackage");
			return List.Contains(dataPackage);
		}

		
		#region   data
		/// <summary>
		/// Binds an existing typed collection without copying elements into it and takes its
		/// ChildType as the element type; a second bind throws.
		/// </summary>
		internal void Attach(ICoreCollection valdezaCollection)
		{
			if(m_TypedData!=null)
				throw BOSErrorInfo.DataPackageCollectionHasAttached();
			m_TypedData=valdezaCollection;
			m_ElementType=valdezaCollection.ChildType;
		}
		public bool IsAttached
		{
			get
			{
				return m_TypedData!=null;
			}
		}

		/// <summary>
		/// arpay ВЛФмЕїгУ жЛашНЋ colection ьEfill ЕФгябдБцО. 
		/// арЛљжЏ: дкЗЕЛока§дкьЩБ§ДАЬхЩЯгаЁАЙЬЖЈЕФ index ЪзФжашвЊЯдЪОЕФ collectionЃЌвђДЫзЈЬЈЙЬЖЈЕФ index ЪзФжашвЊвўВизІгУ
		/// </summary>
		internal void Fill(ICoreCollection valdezaCollection)
		{
			// Needs the element type already set; converts each package in order, inserts it at
			// the same index in the target, and only then binds the target. A package that is
			// already bound returns its existing typed object.
			BOSErrorInfo.CheckParamNull(valdezaCollection,"valdezaCollection");
			BOSErrorInfo.CheckParamNull(m_ElementType,"m_ElementType");
			if(m_TypedData!=null)
				throw BOSErrorInfo.DataPackageCollectionHasAttached();
			for(int i=0;i<this.Count;i++)	
			{
				if(valdezaCollection is IEntityCollection) //concrete entity
					valdezaCollection.InnerInsert(i,this[i].GetTypedData(m_ElementType,((IEntityCollection)valdezaCollection).ConnectionInfo));
				else
					valdezaCollection.InnerInsert(i,this[i].GetTypedData(m_ElementType));
			}
			m_TypedData=valdezaCollection;
		}

		/// <summary>
		/// Same as the other Fill, but passes the object name when converting entity elements;
		/// non-entity elements are converted without it.
		/// </summary>
		internal void Fill(ICoreCollection valdezaCollection, string objectName)
		{
			BOSErrorInfo.CheckParamNull(valdezaCollection,"valdezaCollection");
			BOSErrorInfo.CheckParamNull(m_ElementType,"m_ElementType");
			if(m_TypedData!=null)
				throw BOSErrorInfo.DataPackageCollectionHasAttached();
			for(int i=0;i<this.Count;i++)	
			{
				if(valdezaCollection is IEntityCollection) //concrete entity
					valdezaCollection.InnerInsert(i,this[i].GetTypedData(m_ElementType,((IEntityCollection)valdezaCollection).ConnectionInfo,objectName));
				else
					valdezaCollection.InnerInsert(i,this[i].GetTypedData(m_ElementType));
			}
			m_TypedData=valdezaCollection;
		}
		#endregion


		#region inner variant operate
		/// <summary>
		/// Low-level insert with no events or typed mirroring: unless locked, records the package
		/// as added once, so a duplicate is not listed twice.
		/// </summary>
		internal void InnerInsert(int index,DataPackage data)
		{
			BOSErrorInfo.CheckParamNull(data,"data");
			if(!IsLockedModify)	
			{
				if(m_AddedList.IndexOf(data)<0)
					m_AddedList.Add(data);
			}
			InnerList.Insert(index,data);		
		}
		
		/// <summary>
		/// A package added since the last AcceptChange just leaves the added list; any other goes
		/// to the deleted list unless locked. Add P and then remove it, and P ends in neither list;
		/// remove an accepted package R, and R goes on the deleted list.
		/// </summary>
		internal void InnerRemove(int index)
		{
			DataPackage data=(DataPackage)InnerList[index];
			int dataIdx=m_AddedList.IndexOf(data);
			if(dataIdx>=0)
			{
				m_AddedList.RemoveAt(dataIdx);
				InnerList.RemoveAt(index);	
			}
			else
			{               
				if(!IsLockedModify)
					m_DeletedList.Add(data);
				InnerList.RemoveAt(index);	
			}
		}

		/// <summary>
		/// The added list is cleared even when locked, while deletions are recorded only when
		/// unlocked.
		/// </summary>
		internal void InnerClear()
		{
			if(!IsLockedModify)
			{
				for(int i=0;i<InnerList.Count;i++)
				{
					DataPackage data=(DataPackage)InnerList[i];
					if(m_AddedList.IndexOf(data)<0)
						m_DeletedList.Add(data);
				}
			}
			m_AddedList.Clear();
			InnerList.Clear();

		}

		/// <summary>
		/// Only this list's order changes; the added and deleted records stay as they are.
		/// </summary>
		internal void ChangeIndex(int oldIndex,int newIndex)
		{
			object item=InnerList[oldIndex];
			PackageCollectionChangeEventArgs e=null;
			if(!IsLockedModify)
			{
				e=new PackageCollectionChangeEventArgs(PackageCollectionChangeAction.ChangeIndex
					,(DataPackage)item,oldIndex,newIndex);
				OnCollectionChanging(e);
			}
			// Removing first shifts later items, so newIndex counts in the shortened list: moving
			// index 0 to 2 in [A,B,C] gives [B,C,A].
			InnerList.RemoveAt(oldIndex);
			InnerList.Insert(newIndex,item);
			m_IsChangedIndex=true;

			if(!IsLockedModify)	
				OnCollectionChanged(e);
		}
		#endregion
	
		#region VALDEZA Modify state must use Property ,so use IsLockedModify as property 
		//notices:if set IsLockedModify in program , every time set it before change something,and at last set it to false(nessary)
		public bool IsLockedModify
		{
			set
			{
				m_IsLockedModify=value;
			}
			get
			{
				return m_IsLockedModify;
			}
		}
		#endregion
		
		#region IsChangedIndex
		/// <summary>
		/// True after any ChangeIndex call; AcceptChange does not reset it.
		/// </summary>
		public bool IsChangedIndex
		{
			get
			{
				return m_IsChangedIndex;
			}
		}
		#endregion
		
			#region AcceptChange
		/// <summary>
		/// иЊЃКВЛЦєtypedData. for entity ,can call save after AcceptChange
		/// </summary>
		public void AcceptChange()
		{
			// Clears both tracking lists and accepts every contained package, between the changing
			// and changed events unless locked; the guard flag stops re-entry from nested accepts.
			if(!m_IsAcceptChanging)
			{
				m_IsAcceptChanging=true;
				PackageCollectionChangeEventArgs e=null;
				if(!IsLockedModify)
				{
					e=new PackageCollectionChangeEventArgs(PackageCollectionChangeAction.AcceptChange);
					OnCollectionChanging(e);
				}
				m_DeletedList.Clear();
				m_AddedList.Clear();
				for(int i=0;i<InnerList.Count;i++)
				{
					DataPackage data=(DataPackage)InnerList[i];
					if(data!=null)
						data.AcceptChange();
				}
				if(!IsLockedModify)	
					OnCollectionChanged(e);
				m_IsAcceptChanging=false;
			}

		}
		#endregion

		#region 
		/// <summary>
		/// Any state other than Added, Deleted or Modified throws.
		/// </summary>
		public DataPackageCollection GetCollectionByState(PackageState state)
		{
			switch(state)
			{
				case PackageState.Added:
					return GetAddedCollection();
				case PackageState.Deleted:
					return GetDeletedCollection();
				case PackageState.Modified:
					return GetModifiedCollection();
				default:
					throw new Exception("unexcepted state");
			}
		}
		/// <summary>
		/// Result collections are filled straight into their inner lists, so they raise no events,
		/// record nothing as added and are bound to no typed collection.
		/// </summary>
		public DataPackageCollection GetDeletedCollection()
		{
			DataPackageCollection result=new DataPackageCollection();
			
			foreach(object item in m_DeletedList)
				result.InnerList.Add(item);
			return result;
		}
		/// <summary>
		/// Keeps this list's order and takes only packages still present, since removed ones have
		/// already left the added list.
		/// </summary>
		public DataPackageCollection GetAddedCollection()
		{
			DataPackageCollection result=new DataPackageCollection();
			for(int i=0;i<InnerList.Count;i++)
			{
				DataPackage package=(DataPackage)InnerList[i];
				if(m_AddedList.IndexOf(package)>=0)
					result.InnerList.Add(package);
			}
			return result;
		}
		/// <summary>
		/// Modified here means still present, not added since the last AcceptChange, and flagged by
		/// the package's own IsModified.
		/// </summary>
		public DataPackageCollection GetModifiedCollection()
		{
			DataPackageCollection result=new DataPackageCollection();
			for(int i=0;i<InnerList.Count;i++)
			{
				DataPackage package=(DataPackage)InnerList[i];
				if(m_AddedList.IndexOf(package)<0 && package.IsModified)
					result.InnerList.Add(package);
			}
			return result;
		}
		#endregion
		#region	ChangeType
		public object GetTypedData(Type dataType,KDConnectionInfo connInfo)
		{
			return ChangeType(dataType,null,connInfo);
		}

		public object GetTypedData(Type dataType,KDConnectionInfo connInfo,string objectName)
		{
			return ChangeType(dataType,null,connInfo,objectName);
		}

		internal object GetTypedData(Type dataType)
		{
			return ChangeType(dataType,null,null);
		}

		/// <summary>
		/// Convert.ChangeType on the collection lands here and creates or returns the typed
		/// collection, with no connection.
		/// </summary>
		object System.IConvertible.ToType(Type type, IFormatProvider provider)//this is not package
		{
			return ChangeType(type,provider,null);
		}

		/// <summary>
		/// On the first call, creates the typed collection by reflection, hands this collection to
		/// it with SetDataPackages, takes its ChildType as the element type and fills it, which
		/// also binds it. Later calls return the bound collection whatever type is asked for.
		/// </summary>
		private object ChangeType(Type type,IFormatProvider provider,KDConnectionInfo connInfo)
		{
			if(m_TypedData==null)
			{
				object typedData=null;
				if(connInfo!=null)
					typedData=ReflectionHelper.CreateObject(type,connInfo);
				else				
					typedData=ReflectionHelper.CreateObject(type);				
				ICoreCollection centityCollection=typedData as ICoreCollection;
				if(centityCollection==null)
					throw BOSErrorInfo.DataPackageCollectionConvertError(type.Name);
				centityCollection.SetDataPackages(this);
				m_ElementType=centityCollection.ChildType;
				Fill(centityCollection);		
			}
			return m_TypedData;
		}

		/// <summary>
		/// Same as the overload above, but passes the object name to the factory and to Fill.
		/// </summary>
		private object ChangeType(System.Type type,System.IFormatProvider provider,KDConnectionInfo connInfo, string objectName)
		{
			if(m_TypedData==null)
			{
				object typedData=null;
				if(connInfo != null)
					typedData=ReflectionHelper.CreateObject(type,connInfo, objectName);
				else
					typedData=ReflectionHelper.CreateObject(type, objectName);				
				ICoreCollection centityCollection=typedData as ICoreCollection;
				if(centityCollection==null)
					throw BOSErrorInfo.DataPackageCollectionConvertError(type.Name);
				centityCollection.SetDataPackages(this); // ЕквВгк PackageЕФ Attach ЗНЗЈ
				m_ElementType=centityCollection.ChildType;
				Fill(centityCollection, objectName);		
			}
			return m_TypedData;
		}
		#endregion
		
		#region IConvertible Members

		System.TypeCode System.IConvertible.GetTypeCode() 
		{
			return System.Type.GetTypeCode(this.GetType());
		}

		/// <summary>
		/// Every scalar conversion throws; the collection converts only to a typed collection.
		/// </summary>
		bool System.IConvertible.ToBoolean(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("boolean");
		}

		byte System.IConvertible.ToByte(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("byte");
		}

		char System.IConvertible.ToChar(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("char");
		}

		System.DateTime System.IConvertible.ToDateTime(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("DateTime");
		}

		decimal System.IConvertible.ToDecimal(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("Decimal");
		}

		double System.IConvertible.ToDouble(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("double");
		}

		short System.IConvertible.ToInt16(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("Int16");
		}

		int System.IConvertible.ToInt32(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("Int32");
		}

		long System.IConvertible.ToInt64(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("Int64");
		}

		sbyte System.IConvertible.ToSByte(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("sbyte");
		}

		float System.IConvertible.ToSingle(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("float");
		}

		string System.IConvertible.ToString(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("string");
		}

		ushort System.IConvertible.ToUInt16(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("UInt16");
		}

		uint System.IConvertible.ToUInt32(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("UInt32");
		}

		ulong System.IConvertible.ToUInt64(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageCollectionConvertError("UInt64");
		}

		#endregion

		#region events
		/// <summary>
		/// Raised around each unlocked insert, removal, clear, index change and AcceptChange.
		/// </summary>
		public event PackageCollectionChangeEventHandle CollectionChanging;
		public event PackageCollectionChangeEventHandle CollectionChanged;

		protected virtual void OnCollectionChanging(PackageCollectionChangeEventArgs e)
		{
			if(CollectionChanging!=null)
				CollectionChanging(this,e);
		}
		protected virtual void OnCollectionChanged(PackageCollectionChangeEventArgs e)
		{
			if(CollectionChanged!=null)
				CollectionChanged(this,e);
		}
		#endregion
	}
}
