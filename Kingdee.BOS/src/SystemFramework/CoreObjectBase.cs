/*
 * Wraps a DataPackage that holds an object's named values, and reads and writes those values by
 * name. CacheObject drops the package, and from then on every accessor throws through CheckCache.
 * Only the package and the new-object flag are written during serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Kingdee.BOS.SystemFramework
{
	[Serializable]
	public class CoreObjectBase : ICoreObject, ISerializable
	{
		protected DataPackage m_DataPackage;
		protected bool m_IsNewObject = true;
		protected bool IsCached = false;

		#region Serializable
		public CoreObjectBase(SerializationInfo info, StreamingContext context)
		{
			m_DataPackage = (DataPackage)info.GetValue("m_DataPackage", typeof(object));
			m_IsNewObject = (bool)info.GetValue("m_IsNewObject", typeof(bool));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("m_DataPackage", m_DataPackage);
			info.AddValue("m_IsNewObject", m_IsNewObject);
		}
		#endregion

		protected CoreObjectBase()
		{
			Initial(new DataPackage());
		}

		/// <summary>
		/// The package is attached to this object; ICoreObject.SetData reuses this step to swap in
		/// a loaded package and mark the object as no longer new.
		/// </summary>
		protected void Initial(DataPackage dataPackage)
		{
			BOSErrorInfo.CheckParamNull(dataPackage, "dataPackage");
			m_DataPackage = dataPackage;
			m_DataPackage.Attach(this);
		}

		public bool IsNewObject
		{
			get { return m_IsNewObject; }
			set { m_IsNewObject = value; }
		}

		public virtual void CacheObject()
		{
			IsCached = true;
			m_DataPackage = null;
		}

		public virtual object GetProperty(string name)
		{
			CheckCache();
			object data = m_DataPackage[name];
			System.Diagnostics.Debug.Assert(data == null || (data.GetType() != typeof(DataPackage) && data.GetType() != typeof(DataPackageCollection)), "this is strong type data,should use GetProperty(name,type)");
			return data;
		}

		/// <summary>
		/// The stored value goes through Convert.ChangeType only when the requested type implements
		/// ICoreObject or ICoreCollection. For any other type, such as string or int, the raw
		/// stored value comes back and the caller casts it.
		/// </summary>
		public virtual object GetProperty(string name, Type elementType)
		{
			CheckCache();
			object data = m_DataPackage[name];
			if (data == null)
				return null;
			else if (elementType.GetInterface("ICoreObject") == null && elementType.GetInterface("ICoreCollection") == null)
				return data;
			else
				return Convert.ChangeType(data, elementType, null);
		}

		protected bool HasProperty(string name)
		{
			CheckCache();
			return m_DataPackage.Exists(name);
		}

		public virtual void SetProperty(string name, object data)
		{
			CheckCache();
			m_DataPackage[name] = data;
		}

		public virtual DataPackage GetData()
		{
			CheckCache();
			return m_DataPackage;
		}

		void ICoreObject.SetData(DataPackage data)
		{
			CheckCache();
			m_IsNewObject = false;
			Initial(data);
		}

		protected void CheckCache()
		{
			if (IsCached)
				throw BOSErrorInfo.HasCached();
		}
	}
}
