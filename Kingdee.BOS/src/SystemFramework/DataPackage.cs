/*
 * Holds a set of named values, usually taken by reference from a DataRow's columns, and tracks
 * which of them change. The indexer setter records each name's first prior value in a lazily made
 * origin table, raises changing and changed events, and marks the package modified. AcceptChange
 * walks nested packages and collections, clears that record and raises an accept event. A package
 * binds once to one typed ICoreObject, either by Attach or by ChangeType creating the object
 * through reflection and handing the package back with SetData. Serialization carries only the
 * values, the modified flag and the bound object.
 */
using System;
using System.Data;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Kingdee.BOS.SystemFramework
{
	/// <summary>
	/// 		DataPackageЃЌИљОнКЋЪ§ЕФЕїгУЯТгяОфЕФЕЅЮЛЃЌЕБЮЊIEntityObjectЕФЪБКђУЛга db ааЕФвтвхЃЌзЊЛЛЭъГЩКѓЪЧ ICoreObectЃЌИГжЕвВЪЧЁЃ
	/// </summary>
	[Serializable]
	public class DataPackage:IConvertible,ISerializable
	{
		#region serialization items
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		public DataPackage(SerializationInfo info,StreamingContext context)
		{
			// Only the values, the modified flag and the bound object come back; the origin table,
			// lock flag and accept guard start at their defaults, so a deserialized package
			// reports no per-property changes until new writes.
			m_ExtendData=(Hashtable)info.GetValue("m_ExtendData",typeof(Hashtable));
			m_IsModified=(bool)info.GetValue("m_IsModified",typeof(bool));
			m_TypedData=info.GetValue("m_TypedData",typeof(object));
		}

		/// <summary>
		/// Serialization method.
		/// </summary>
		public void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			// These keys must match the ones read back in the deserialization constructor.
			info.AddValue("m_ExtendData",m_ExtendData);
			info.AddValue("m_IsModified",m_IsModified);
			info.AddValue("m_TypedData",m_TypedData);
		}
		#endregion

		#region private member
		/// <summary>
		/// While true, the indexer writes values straight through with no change tracking and no
		/// events.
		/// </summary>
		[NonSerialized]
		private bool	m_IsLockedModify=false;
		/// <summary>
		/// Set by any tracked write that differs from the stored value; cleared only by
		/// AcceptChange.
		/// </summary>
		private bool	m_IsModified=false;
		/// <summary>
		/// Current values by column or property name; a stored null and an absent key both read as
		/// null through the indexer.
		/// </summary>
		private Hashtable m_ExtendData;
		[NonSerialized]
		private Hashtable m_OriginData;
		/// <summary>
		/// Typed object this package is bound to; once set, ChangeType returns it instead of
		/// creating a new one.
		/// </summary>
		private object	m_TypedData=null;
		/// <summary>
		/// Stops AcceptChange from re-entering when nested objects lead back to this package.
		/// </summary>
		[NonSerialized]
		private bool m_IsAcceptChanging=false;
		#endregion

		#region constructor
		public DataPackage(DataRow dr)
		{
			BOSErrorInfo.CheckParamNull(dr,"dr");
			Initial(dr);
		}
		public DataPackage()
		{
			Initial(null);
		}
		/// <summary>
		/// Adds one entry per column of the row's table; columns that are DBNull are stored as
		/// null, so readers never see DBNull here.
		/// </summary>
		private void Initial(DataRow dr)
		{
			m_ExtendData=new Hashtable();
			if(dr!=null)
			{
				foreach(DataColumn dc in dr.Table.Columns)
				{
					/*
					 *зЂвт byte[]РраЭЪ§ОнДІРэ
					 */
					if (dr.IsNull(dc))
					{
						m_ExtendData[dc.ColumnName]=null;
					}
					else
					{
						//biz will change data if use copy way,so I change the data's reference ,but do not deep copy
						m_ExtendData[dc.ColumnName]=dr[dc];
					}
				}
			}		
		}
		#endregion

		#region indexor
		public object this[string name]
		{	
			set
			{
				// A tracked write happens when the new value differs by Equals, or when the name
				// is new even if the value is null: storing null under an unseen key counts as a
				// change, while writing 5 over 5 does nothing.
				if(!IsLockedModify)
				{
					object originValue=m_ExtendData[name];
					if((originValue!=null && !originValue.Equals(value))
						||(originValue==null && value!=null)
						||(originValue==null && !m_ExtendData.Contains(name))
					  )
					{
						m_IsModified=true;
						PropertyChangeEventArgs e=new PropertyChangeEventArgs(this,name,originValue,value);
						OnPropertyChanging(e);
						// Only the first change since AcceptChange records the origin, so changing
						// A to B and then to C keeps A; a name that did not exist records null.
						if(!OriginData.ContainsKey(name))
							if(m_ExtendData.ContainsKey(name))
								OriginData[name]=originValue;
							else
								OriginData[name]=null;
						// The value is stored between the two events, so changing handlers see the
						// old value in the table and changed handlers see the new one.
						m_ExtendData[name]=value;
						OnPropertyChanged(e);
					}
				}
				else
				{
					// Locked writes skip the modified flag, the origin record and both events.
					m_ExtendData[name]=value;
				}
			}
			get
			{
				// Returns null for unknown names as well as for stored nulls; Exists tells them
				// apart.
				return m_ExtendData[name];
			}
		}
		#endregion
		#region parity check 

		#region Exists
		public bool Exists(string name)
		{
			if(m_ExtendData.ContainsKey(name))
				return true;
			else
				return false;
		}
		#endregion
		#region camel property
		public int Count
		{
			get
			{
				// Counts every key, including those whose value is null.
				return m_ExtendData.Keys.Count;
			}
		}
		#endregion
		/// <summary>
		/// зЂвт:ЙмRowModType(БэОіздМКНЈСЂдк valdeza ЕФЪ§Он)жЛгаIEnumarabeMemberNames НгПкЙмгУ
		/// </summary>
		public ICollection PropertyNames
		{
			get
			{
				return m_ExtendData.Keys;
			}
		}

		/// <summary>
		/// Compares the recorded origin with the current value, so a name changed and then set back
		/// to its origin reports false, even though IsModified stays true.
		/// </summary>
		public bool IsPropertyChanged(string name)
		{
			bool result=false;
			if(OriginData.ContainsKey(name))
			{
				object originValue=OriginData[name];
				Debug.Assert(m_ExtendData.ContainsKey(name),"this element:"+name+" must in package");
				object currentValue=m_ExtendData[name];
				if(originValue==null)
					result=currentValue!=null;
				else
					result=!originValue.Equals(currentValue);
			}
			return result;
		}
		/// <summary>
		/// Returns null both for unchanged names and for names whose origin was null.
		/// </summary>
		public object GetOriginData(string name)
		{
			return OriginData[name];
		}
		private Hashtable OriginData
		{
			get
			{
				if(m_OriginData==null)
					m_OriginData=new Hashtable();
				return m_OriginData;
			}
		}
		#endregion

		/// <summary>
		/// Nested packages and collections, including those behind entity objects, are accepted
		/// first; then this package's origin record and modified flag are cleared.
		/// </summary>
		public void AcceptChange()
		{
			if(!m_IsAcceptChanging)
			{
				m_IsAcceptChanging=true;
				foreach(object keyName in m_ExtendData.Keys) 
				{
					object keyData=m_ExtendData[keyName];
					if(keyData is DataPackage)
					{
						((DataPackage)keyData).AcceptChange();
					}
					else if (keyData is DataPackageCollection)
					{
						((DataPackageCollection)keyData).AcceptChange();
					}
					else if(keyData is IEntityObject) 
					{
						((IEntityObject)keyData).GetData().AcceptChange();
					}
					else if (keyData is IEntityCollection) 
					{
						((IEntityCollection)keyData).DataPackages.AcceptChange();
					}
				}
				OriginData.Clear();
				m_IsModified=false;
				m_IsAcceptChanging=false;
				// Raised with a null name and null values to signal that the whole package was
				// accepted.
				OnPackageAcceptChange(new PropertyChangeEventArgs(this,null,null,null));
			}
		}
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
		#region package state
		public bool IsModified
		{
			get
			{
				return m_IsModified;
			}
		}
		#endregion
		#region	data
		/// <summary>
		/// Binding the same object again is allowed; binding a different one once bound throws.
		/// </summary>
		public void Attach(ICoreObject valdezaObject)
		{
			if(m_TypedData!=null && m_TypedData != valdezaObject)
			{
				throw BOSErrorInfo.DataPackageHasAttached();
			}
			m_TypedData=valdezaObject;
			
		}
		public bool IsAttached
		{
			get
			{
				return m_TypedData!=null;
			}
		}
		#endregion
	
		#region	ChangeType
		/// <summary>
		/// The public and internal overloads all route into ChangeType; passing a connection info
		/// selects the entity path, which hands it to ReflectionHelper.CreateObject.
		/// </summary>
		public object GetTypedData(Type dataType,KDConnectionInfo connInfo)
		{
			return ChangeType(dataType,null,connInfo);
		}

		public object GetTypedData(Type dataType,KDConnectionInfo connInfo,string objectName)
		{
			return ChangeType(dataType,null,connInfo,objectName);
		}
		
		/// <summary>
		/// дЄМлзЂвт: arrpay ФкВПвВЕїгУСЫetTypedData(Type)ЃЌЫљвджЛгаetTypedData(Type)ЖдПьееЕЏФатдЃЌAPIВЛФмЬсЙЉetTypedData(Type)ЕФАцБОЃЌБиаэСєзїКРКЎ
		/// </summary>
		internal object GetTypedData(Type dataType)
		{
			return ChangeType(dataType,null,null);
		}

		/// <summary>
		/// Creates the typed object only on the first call and binds both ways: the package keeps
		/// the object and the object receives the package by SetData. Later calls return the cached
		/// object whatever type is asked for. The debug asserts expect an IEntityObject type
		/// exactly when a connection info is given.
		/// </summary>
		private object ChangeType(Type type,IFormatProvider provider,KDConnectionInfo connInfo)
		{
			if(m_TypedData==null)
			{
				object typedData=null;
				if(connInfo!=null) //concrete entity
				{
					Debug.Assert(type.GetInterface("IEntityObject")!=null);
					typedData=ReflectionHelper.CreateObject(type,connInfo);
				}
				else	
				{	
					Debug.Assert(type.GetInterface("IEntityObject")==null);
					typedData=ReflectionHelper.CreateObject(type);				
				}
				
				ICoreObject cp=typedData as ICoreObject;
				// A type that does not implement ICoreObject raises a conversion error before
				// anything is bound.
				if(cp==null)
					throw BOSErrorInfo.DataPackageConvertError(type.Name);
				m_TypedData=cp;
				cp.SetData(this);
			}
			return m_TypedData;
		}

		/// <summary>
		/// Same as the overload above, but also passes the object name to the reflection factory.
		/// </summary>
		private object ChangeType(System.Type type,System.IFormatProvider provider,KDConnectionInfo connInfo, string objectName)
		{
			if(m_TypedData==null)
			{
				object typedData=null;
				if(connInfo != null)
				{
					Debug.Assert(type.GetInterface("IEntityObject")!=null);
					typedData=ReflectionHelper.CreateObject(type,connInfo,objectName);
				}
				else
				{		
					Debug.Assert(type.GetInterface("IEntityObject")==null);
					typedData=ReflectionHelper.CreateObject(type,objectName);
				}
				ICoreObject cp=typedData as ICoreObject;
				if(cp==null)
					throw BOSErrorInfo.DataPackageConvertError(type.Name);
				m_TypedData=cp;
				cp.SetData(this);
			}
			return m_TypedData;
		}
		#endregion

		#region IConvertible Members
		/// <summary>
		/// Convert.ChangeType on a package lands here and yields the bound or newly created typed
		/// object, with no connection.
		/// </summary>
		object System.IConvertible.ToType(System.Type type, System.IFormatProvider provider)
		{
			return ChangeType(type,provider,null);
		}

		System.TypeCode System.IConvertible.GetTypeCode() 
		{
			return System.Type.GetTypeCode(this.GetType());
		}

		/// <summary>
		/// Every scalar conversion throws; a package converts only to an object type.
		/// </summary>
		bool System.IConvertible.ToBoolean(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("boolean");
		}

		byte System.IConvertible.ToByte(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("byte");
		}

		char System.IConvertible.ToChar(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("char");
		}

		System.DateTime System.IConvertible.ToDateTime(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("DateTime");
		}

		decimal System.IConvertible.ToDecimal(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("Decimal");
		}

		double System.IConvertible.ToDouble(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("double");
		}

		short System.IConvertible.ToInt16(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("Int16");
		}

		int System.IConvertible.ToInt32(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("Int32");
		}

		long System.IConvertible.ToInt64(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("Int64");
		}

		sbyte System.IConvertible.ToSByte(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("sbyte");
		}

		float System.IConvertible.ToSingle(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("float");
		}

		string System.IConvertible.ToString(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("string");
		}

		ushort System.IConvertible.ToUInt16(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("UInt16");
		}

		uint System.IConvertible.ToUInt32(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("UInt32");
		}

		ulong System.IConvertible.ToUInt64(System.IFormatProvider provider)
		{
			throw BOSErrorInfo.DataPackageConvertError("UInt64");
		}

		#endregion

		#region events
		/// <summary>
		/// Raised only for tracked writes, before the value is stored.
		/// </summary>
		public event PropertyChangeEventHandle PropertyChanging;
		public event PropertyChangeEventHandle PropertyChanged;
		public event PropertyChangeEventHandle PackageAcceptChange;

		protected virtual void OnPropertyChanging(PropertyChangeEventArgs e)
		{
			if(PropertyChanging!=null)
				PropertyChanging(this,e);
		}
		protected virtual void OnPropertyChanged(PropertyChangeEventArgs e)
		{
			if(PropertyChanged!=null)
				PropertyChanged(this,e);
		}
		protected virtual void OnPackageAcceptChange(PropertyChangeEventArgs e)
		{
			if(PackageAcceptChange!=null)
				PackageAcceptChange(this,e);
		}
		#endregion

	}
}
