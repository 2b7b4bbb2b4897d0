/*
 * Describes a business object's metadata: its table, fields and methods, the assembly and type
 * names behind it, and the key and sequence fields derived from them. GetBusinessObject
 * deserializes a definition from the embedded resources on the first request for a name. It then
 * rebuilds the typed members from the data package with SetData and caches the object in a static
 * table, so later requests for that name get the same instance. ObjectType and CollectionType
 * resolve the named CLR types on demand, loading each assembly once through a second static cache.
 */
using System;
using System.Reflection;
using Kingdee.BOS.SystemFramework;
using Kingdee.BOS.VALDEZA.BO.SystemFramework;


namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	#region BusinessObject
	[Serializable]
	public class BusinessObject : CoreObjectBase, IBusinessObject
	{
		#region Static Methods
		/// <summary>
		/// Keyed by the exact name passed in, so names that differ only in case are cached and
		/// loaded separately.
		/// </summary>
		private static System.Collections.Hashtable m_BusinessObjects = new System.Collections.Hashtable();
		private static System.Collections.Hashtable m_CacheAssemblys=new System.Collections.Hashtable();

		public static Type GetBusinessObjectType(string name)
		{
			BusinessObject businessObject = GetBusinessObject(name);
			return businessObject.ObjectType;
		}

		public static Type GetBusinessObjectCollectionType(string name)
		{
			BusinessObject businessObject = GetBusinessObject(name);
			return businessObject.CollectionType;
		}

		public static BusinessObject GetBusinessObject(string name)
		{
            BOSErrorInfo.CheckParamNull(name, "name");
			BusinessObject businessObject = null;
			// The whole check, load and store runs under one lock, so two threads asking for the
			// same new name load it only once.
			lock(m_BusinessObjects.SyncRoot)
			{
				if(m_BusinessObjects.ContainsKey(name))
					businessObject = (BusinessObject)m_BusinessObjects[name];
				else
				{
					businessObject = (BusinessObject)BOSResource.GetObject(name);
					// Name, Table, Fields and the other typed members are not among the serialized
					// values, so they must be rebuilt from the data package before the object is
					// cached.
					businessObject.SetData(businessObject.GetData());
					m_BusinessObjects[name]=businessObject;
				}
			}
			
			return businessObject;
		}
		#endregion

		#region ObjectType & CollectionType
		/// <summary>
		/// Marked non-serialized, so a deserialized object starts with these empty and looks the
		/// types up again.
		/// </summary>
		[NonSerialized]private Type m_ObjectType=null;
		[NonSerialized]private Type m_CollectionType=null;
		public Type ObjectType
		{
			get
			{
				if(m_ObjectType==null)
				{
					System.Reflection.Assembly assembly=null;
					// Assemblies are cached by KDAssembly.Name and loaded with Assembly.Load on
					// first use. GetType then looks up TypeName inside that assembly, and a name
					// it cannot find throws rather than returning null.
					if(m_CacheAssemblys.ContainsKey(this.KDAssembly.Name))
					{
						assembly=(Assembly)m_CacheAssemblys[this.KDAssembly.Name];
					}
					else
					{
						assembly=Assembly.Load(this.KDAssembly.Name);
						m_CacheAssemblys[this.KDAssembly.Name]=assembly;
					}
					m_ObjectType=assembly.GetType(TypeName);
					System.Diagnostics.Debug.Assert(m_ObjectType!=null,"can't get the type of "+Name);
					if(m_ObjectType==null) throw new Exception( "can't get the type of "+Name);
				}
				return m_ObjectType;
			}
		}

		public Type CollectionType
		{
			get
			{
				if(m_CollectionType==null)
				{
					System.Reflection.Assembly assembly=null; 
					if(m_CacheAssemblys.ContainsKey(this.KDAssembly.Name))
					{
						assembly=(Assembly)m_CacheAssemblys[this.KDAssembly.Name];
					}
					else
					{
						assembly=Assembly.Load(this.KDAssembly.Name);
						m_CacheAssemblys[this.KDAssembly.Name]=assembly;
					}
					// Same lookup as ObjectType, but for CollectionTypeName, sharing the same
					// assembly cache.
					m_CollectionType=assembly.GetType(CollectionTypeName);
					System.Diagnostics.Debug.Assert(m_CollectionType!=null,"can't get the type of "+Name);
					if(m_CollectionType==null) throw new Exception( "can't get the type of "+Name);
				}
				return m_CollectionType;
			}
		}
		#endregion

		#region Constructor
			#region Serializable
			public BusinessObject(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context):base(info,context)
			{
				m_KeyFields=(FieldCollection)info.GetValue( "m_KeyFields", typeof( FieldCollection ) );
				m_SequenceField=(Field)info.GetValue( "m_SequenceField", typeof( object ) );
				m_SequenceFlag=(SequenceFlag)info.GetValue( "m_SequenceFlag", typeof( SequenceFlag ) );
			}

			public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			{
				info.AddValue("m_KeyFields",m_KeyFields);
				info.AddValue("m_SequenceField",m_SequenceField);
				info.AddValue("m_SequenceFlag",m_SequenceFlag);
				base.GetObjectData(info, context);
			}
			#endregion
		protected BusinessObject() : base() {}
		#endregion

		private FieldCollection m_KeyFields=null;

		#region IBusinessObjcet Members
		private Field m_SequenceField=null;
		/// <summary>
		/// None means not yet computed; NotSeq and Seq record the result, so the field scan runs at
		/// most once per object.
		/// </summary>
		private enum SequenceFlag
		{
			None=0,
			NotSeq=1,
			Seq=2
		}
		private SequenceFlag m_SequenceFlag=SequenceFlag.None;

		public FieldCollection KeyFields
		{
			get 
			{
				if(m_KeyFields==null)
					m_KeyFields=new FieldCollection();
				// The primary-key scan reruns whenever the list is empty, so an object with no
				// primary-key columns rescans Fields on every read.
				if(m_KeyFields.Count==0 && Fields!=null)
				{
					foreach(Field field in Fields)
						if(field.DataColumn!=null && field.DataColumn.IsPrimaryKey)
							m_KeyFields.Add(field);
				}
				return m_KeyFields;
			}
		}

		#endregion

		#region BusinessObject's Properties

		private string m_Name=null;
		public string Name
		{
			get {return m_Name;}
			set {m_Name=value;}
		}

		private Table m_Table=null;
		public Table Table
		{
			get {return m_Table;}
			set {m_Table=value;}
		}

		private FieldCollection m_Fields=null;
		public FieldCollection Fields
		{
			get {return m_Fields;}
			set {m_Fields=value;}
		}

		private MethodCollection m_Methods=null;
		public MethodCollection Methods
		{
			get {return m_Methods;}
			set {m_Methods=value;}
		}

		private string m_TypeName=null;
		public string TypeName
		{
			get {return m_TypeName;}
			set {m_TypeName=value;}
		}

		private string m_CollectionTypeName=null;
		public string CollectionTypeName
		{
			get {return m_CollectionTypeName;}
			set {m_CollectionTypeName=value;}
		}

		private KDAssembly m_KDAssembly=null;
		public KDAssembly KDAssembly
		{
			get {return m_KDAssembly;}
			set {m_KDAssembly=value;}
		}
		#endregion

		/// <summary>
		/// Copies each value out of the current data package into the matching typed member and
		/// lets the nested Table, Field, Method and KDAssembly objects do the same. Table, Fields
		/// and Methods may be absent, but KDAssembly must be present, since it is used without a
		/// null check.
		/// </summary>
		public void SetData(DataPackage data)
		{
			this.m_Name				 = (string)GetProperty("Name",typeof(string));
			this.m_Table			 = (Table)GetProperty("Table",typeof(Table));
			if(this.m_Table!=null)
				this.m_Table.SetData(m_Table.GetData());
			this.m_Fields			 = (FieldCollection)GetProperty("Fields",typeof(FieldCollection));
			if(this.m_Fields!=null)
			{
				foreach(Field field in this.m_Fields)
					field.SetData(field.GetData());
			}
			this.m_Methods			 = (MethodCollection)GetProperty("Methods",typeof(MethodCollection));
			if(this.m_Methods!=null)
			{
				foreach(Method method in this.m_Methods)
					method.SetData(method.GetData());
			}
			this.m_TypeName			 = (string)GetProperty("TypeName",typeof(string));
			this.m_CollectionTypeName= (string)GetProperty("CollectionTypeName",typeof(string));
			this.m_KDAssembly		 = (KDAssembly)GetProperty("KDAssembly",typeof(KDAssembly));
			m_KDAssembly.SetData(m_KDAssembly.GetData());
		}

		#region IBusinessObject 成员

		IKDAssembly IBusinessObject.KDAssembly
		{
			get
			{
				return this.KDAssembly;
			}
		}

		IFieldCollection IBusinessObject.KeyFields
		{
			get
			{
				return KeyFields;
			}
		}

		IFieldCollection IBusinessObject.Fields
		{
			get
			{
				return Fields;
			}
		}

		IMethodCollection IBusinessObject.Methods
		{
			get
			{
				return Methods;
			}
		}

		ITable IBusinessObject.Table
		{
			get
			{
				return this.Table;
			}
		}

		ILanguageCollection IBusinessObject.Languages
		{
			get
			{
				return LanguageCollection.GetLanguages();
			}
		}

		IField IBusinessObject.SequenceField
		{
			get
			{
				return SequenceField;
			}
		}

		#endregion
		public Field SequenceField
		{
			get
			{
				if(m_SequenceFlag==SequenceFlag.None)
					InnerSetSequence();
				return m_SequenceField;
			}
		}
		public bool IsSequence
		{
			get
			{
				if(m_SequenceFlag==SequenceFlag.None)
					InnerSetSequence();
				return (m_SequenceFlag==SequenceFlag.Seq);
			}
		}

		/// <summary>
		/// Takes the first field whose IsSequence is true: with fields A, B and C where B and C are
		/// both sequence fields, B is chosen. With no such field, the flag becomes NotSeq and
		/// SequenceField stays null. Fields must be non-null here.
		/// </summary>
		private void InnerSetSequence()
		{
			int count=Fields.Count;
			for(int loop=0;loop<count;loop++)
			{
				Field field=Fields[loop];
				if(field.IsSequence)
				{
					m_SequenceFlag=SequenceFlag.Seq;
					m_SequenceField=field;
					break;
				}
			}
			if(m_SequenceField==null)
				m_SequenceFlag=SequenceFlag.NotSeq;
		}
	}
	#endregion
}
