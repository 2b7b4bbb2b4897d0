/*
 * Defines serializable model objects for links between business objects and for methods, and a
 * loader that turns cached model packages into typed BusinessObject graphs.
 * ObjectUtil.GetBusinessObject gets a package from VALDEZAModelData and converts it to a typed
 * object. When that package is not yet attached, it also resolves each field's data type, column,
 * enum type and link. FillLink loads the linked child object through GetBusinessObject again, so
 * loading follows links recursively. Stored enum names are matched to enum members by GetEnumData,
 * ignoring case. Link.SetData and Method.SetData copy stored properties into their fields and
 * refresh nested objects the same way.
 */
using System;
using System.Data;
using System.Diagnostics;
using Kingdee.BOS.SystemFramework;
using Kingdee.BOS.VALDEZA.BO.SystemFramework;

namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	#region Link
	/// <summary>
	/// Describes how a parent business object reaches a child object. Which reference members are
	/// filled depends on Type: a column and parent field, a child field, or an intersect table with
	/// two columns.
	/// </summary>
	[Serializable]
	public class Link : CoreObjectBase, ILink
	{
		private LinkType m_Type;
		private string m_Name = null;
		private BusinessObject m_ChildObject = null;
		private FieldCollection m_LinkFields = null;
		private Field m_ChildField = null;
		private Field m_ParentField = null;
		private Column m_ChildColumn = null;
		private Table m_IntersectTable = null;
		private Column m_IntersectParentColumn = null;
		private Column m_IntersectChildColumn = null;

		public Link(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		
		protected Link()
		{
		}
		
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name =  value;
			}
		}

		public BusinessObject ChildObject
		{
			get
			{
				return m_ChildObject;
			}
			set
			{
				m_ChildObject =  value;
			}
		}

		public FieldCollection LinkFields
		{
			get
			{
				return m_LinkFields;
			}
			set
			{
				m_LinkFields =  value;
			}
		}

		public LinkType Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				m_Type =  value;
			}
		}

		public Field ChildField
		{
			get
			{
				return m_ChildField;
			}
			set
			{
				m_ChildField =  value;
			}
		}

		public Field ParentField
		{
			get
			{
				return m_ParentField;
			}
			set
			{
				m_ParentField =  value;
			}
		}

		public Column ChildColumn
		{
			get
			{
				return m_ChildColumn;
			}
			set
			{
				m_ChildColumn =  value;
			}
		}

		public Table IntersectTable
		{
			get
			{
				return m_IntersectTable;
			}
			set
			{
				m_IntersectTable =  value;
			}
		}

		public Column IntersectParentColumn
		{
			get
			{
				return m_IntersectParentColumn;
			}
			set
			{
				m_IntersectParentColumn =  value;
			}
		}

		public Column IntersectChildColumn
		{
			get
			{
				return m_IntersectChildColumn;
			}
			set
			{
				m_IntersectChildColumn =  value;
			}
		}

		#region Implements ILink
		IBusinessObject ILink.ChildObject
		{
			get
			{
				return ChildObject;
			}
		}
		
		IFieldCollection ILink.LinkFields
		{
			get
			{
				return LinkFields;
			}
		}
		
		IField ILink.ChildField
		{
			get
			{
				return ChildField;
			}
		}
		
		IField ILink.ParentField
		{
			get
			{
				return ParentField;
			}
		}
		
		IColumn ILink.ChildColumn
		{
			get
			{
				return ChildColumn;
			}
		}
		
		ITable ILink.IntersectTable
		{
			get
			{
				return IntersectTable;
			}
		}
		
		IColumn ILink.IntersectParentColumn
		{
			get
			{
				return IntersectParentColumn;
			}
		}
		
		IColumn ILink.IntersectChildColumn
		{
			get
			{
				return IntersectChildColumn;
			}
		}
		#endregion
		
		/// <summary>
		/// Reads every member through GetProperty, not from the data argument. Each nested model
		/// object that is present is refreshed by passing its own GetData result back into its
		/// SetData.
		/// </summary>
		public void SetData(DataPackage data)
		{
			m_Name =  (string)GetProperty("Name", typeof(string));
			m_ChildObject =  (BusinessObject)GetProperty("ChildObject", typeof(BusinessObject));
			// The child object is refreshed only while its Name is still null. A child that is
			// already filled is left as it is.
			if(m_ChildObject != null && m_ChildObject.Name == null) m_ChildObject.SetData(m_ChildObject.GetData());
			m_LinkFields =  (FieldCollection)GetProperty("LinkFields", typeof(FieldCollection));
			// A null LinkFields is skipped; otherwise each field in the collection is refreshed in
			// turn.
			if(m_LinkFields != null)
				foreach(Field item in m_LinkFields) item.SetData(item.GetData());
			m_Type =  (LinkType)GetProperty("Type", typeof(LinkType));
			m_ChildField =  (Field)GetProperty("ChildField", typeof(Field));
			if(m_ChildField != null) m_ChildField.SetData(m_ChildField.GetData());
			m_ParentField =  (Field)GetProperty("ParentField", typeof(Field));
			if(m_ParentField != null) m_ParentField.SetData(m_ParentField.GetData());
			m_ChildColumn =  (Column)GetProperty("ChildColumn", typeof(Column));
			if(m_ChildColumn != null) m_ChildColumn.SetData(m_ChildColumn.GetData());
			m_IntersectTable =  (Table)GetProperty("IntersectTable", typeof(Table));
			if(m_IntersectTable != null) m_IntersectTable.SetData(m_IntersectTable.GetData());
			m_IntersectParentColumn =  (Column)GetProperty("IntersectParentColumn", typeof(Column));
			if(m_IntersectParentColumn != null) m_IntersectParentColumn.SetData(m_IntersectParentColumn.GetData());
			m_IntersectChildColumn =  (Column)GetProperty("IntersectChildColumn", typeof(Column));
			if(m_IntersectChildColumn != null) m_IntersectChildColumn.SetData(m_IntersectChildColumn.GetData());
		}
	}
	#endregion	
	
	#region Method
	[Serializable]
	public class Method : CoreObjectBase, IMethod
	{
		private ParameterType m_ReturnType;
		private string m_Name = null;
		private int m_Sequence;
		private ParameterCollection m_Parameters = null;

		public Method(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// Both constructors go through Initial, so a new Method always starts with Name and
		/// ReturnType set through the properties.
		/// </summary>
		public Method(string name, ParameterType returnType)
		{
			Initial(name, returnType);
		}
		
		public Method()
		{
			// Without arguments, the method has no name and a STRING return type.
			Initial(null, ParameterType.STRING);
		}
		
		private void Initial(string name, ParameterType returnType)
		{
			Name = name;
			ReturnType = returnType;
		}

		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name =  value;
			}
		}

		public ParameterType ReturnType
		{
			get
			{
				return m_ReturnType;
			}
			set
			{
				m_ReturnType =  value;
			}
		}

		public int Sequence
		{
			get
			{
				return m_Sequence;
			}
			set
			{
				m_Sequence =  value;
			}
		}

		public ParameterCollection Parameters
		{
			get
			{
				return m_Parameters;
			}
			set
			{
				m_Parameters =  value;
			}
		}

		#region Implements IMethod
		IParameterCollection IMethod.Parameters
		{
			get
			{
				return Parameters;
			}
		}
		#endregion
		
		/// <summary>
		/// Same pattern as Link.SetData: the members are read through GetProperty, and each
		/// parameter in a non-null Parameters collection is refreshed from its own data.
		/// </summary>
		public void SetData(DataPackage data)
		{
			m_Name =  (string)GetProperty("Name", typeof(string));
			m_ReturnType =  (ParameterType)GetProperty("ReturnType", typeof(ParameterType));
			m_Sequence =  (int)GetProperty("Sequence", typeof(int));
			m_Parameters =  (ParameterCollection)GetProperty("Parameters", typeof(ParameterCollection));
			if(m_Parameters != null)
				foreach(Parameter item in m_Parameters) item.SetData(item.GetData());
		}
	}
	#endregion	
	
	#region MethodCollection
	[Serializable]
	public class MethodCollection : CoreCollectionBase, IMethodCollection
	{
		public Method this[int index]
		{
			get
			{
				return (Method)(List[index]);
			}
		}
		
		/// <summary>
		/// The lookup by name goes to CoreCollection, not to the positional List, so it depends on
		/// how that base collection keys its items.
		/// </summary>
		public Method this[string name]
		{
			get
			{
				return (Method)(CoreCollection[name]);
			}
		}
		
		#region Implements IMethodCollection
		IMethod IMethodCollection.this[int index]
		{
			get
			{
				return this[index];
			}
		}
		
		IMethod IMethodCollection.GetMethodByName(string name)
		{
			return this[name];
		}		
		#endregion		

		public int Add(Method item)
		{
			return List.Add(item);
		}
		
		public void Insert(int index, Method item)
		{
			List.Insert(index, item);
		}

		public void Remove(Method item)
		{
			List.Remove(item);
		}
		
		public int IndexOf(Method item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(Method item)
		{
			return List.Contains(item);
		}

		/// <summary>
		/// Reports Method as the element type this collection holds.
		/// </summary>
		public override Type ChildType
		{
			get
			{
				return typeof(Method);
			}
		}
	}
	#endregion	
}

namespace Kingdee.BOS.SystemFramework
{
	#region ObjectUtil
	/// <summary>
	/// Builds typed model objects from the packages in VALDEZAModelData and resolves their references
	/// to tables, assemblies, enum types and links.
	/// </summary>
	public class ObjectUtil
	{
		/// <summary>
		/// Only the model kinds named in this whitelist can be loaded; any other name throws before
		/// the model data is touched.
		/// </summary>
		public static BusinessObject GetBusinessObject(string name)
		{
			if(name != BOSResource.s_BusinessObject && 
				name != BOSResource.s_Table && 
				name != BOSResource.s_Field && 
				name != BOSResource.s_Method && 
				name != BOSResource.s_Column && 
				name != BOSResource.s_Index && 
				name != BOSResource.s_IndexColumn && 
				name != BOSResource.s_FKey && 
				name != BOSResource.s_FKeyColumn && 
				name != BOSResource.s_UserKey && 
				name != BOSResource.s_EnumType && 
				name != BOSResource.s_EnumItem && 
				name != BOSResource.s_Assembly && 
				name != BOSResource.s_UserKeyColumn && 
				name != BOSResource.s_Language && 
				name != BOSResource.s_Link && 
				name != BOSResource.s_Function && 
				name != BOSResource.s_Parameter && 
				name != BOSResource.s_Operate &&
				name != BOSResource.s_BillType
				)
				throw new Exception("Not support to get object:" + name);
			
			BusinessObject obj = null;
			DataPackage dataPackage = VALDEZAModelData.GetBusinessObject(name);
			// An unattached package has not yet been turned into a typed graph, so only this
			// branch resolves tables, field types, enums and links. An attached package is simply
			// typed again.
			if(! dataPackage.IsAttached)
			{
				obj = (BusinessObject)dataPackage.GetTypedData(typeof(BusinessObject));
				//填充其它信息
				obj.Table = GetTable((string)dataPackage["Table"]);
				obj.KDAssembly = GetKDAssembly((string)dataPackage["KDAssembly"]);
				//填充DataColumn
				DataPackage pkclData;
				string typename;
				DataPackage enumData;
				// The first pass resolves each field's type, column and enum. Link fields are
				// handled in the second pass below.
				foreach(Field item in obj.Fields)
				{
					pkclData = item.GetData();
					// The stored type name is matched to a FieldDataType member ignoring case, so
					// "enum" resolves to FieldDataType.Enum.
					item.DataType = (FieldDataType)GetEnumData((string)pkclData["DataType"], (typeof(FieldDataType)));
					// Calculated fields have no storage, so both column and link are cleared.
					// Plain fields map to the table column named in their data. Link fields keep
					// their column until their link is known.
					if(item.IsCalculated)
					{
						item.DataColumn = null;
						item.Link = null; 
					}
					else if(!item.IsLinkField)
					{
						item.DataColumn = obj.Table.Columns[((string)pkclData["DataColumn"])];
						item.Link = null; 
					}
					if(item.DataType == FieldDataType.Enum)
					{
						typename =  (string)pkclData["EnumType"];
						enumData = VALDEZAModelData.GetData(typename, "EnumType");
						// The enum's items are the EnumItem rows whose TypeName equals the type
						// name. Single quotes in the name are doubled so the Select filter stays a
						// valid literal.
						enumData["Items"] =  VALDEZAModelData.GetDataCollection(typename, "EnumItem", "TypeName = '" + VALDEZAModelData.EscapeFilterValue(typename) + "'");
						item.EnumType =  (EnumType)enumData.GetTypedData(typeof(EnumType));
					}
					else
						item.EnumType =  null;
				}
				DataPackage pkfieldData;
				//填充Link属性
				foreach(Field item in obj.Fields)
				{
					pkfieldData = item.GetData();
					// A link package is filled once, while it is still unattached; later fields
					// sharing that link reuse the typed link without another FillLink.
					if(item.IsLinkField)
					{
						DataPackage linkData = VALDEZAModelData.GetLink((string)pkfieldData["Link"]);
						if(!linkData.IsAttached)
						{
							item.Link = (Link)VALDEZAModelData.GetLink((string)pkfieldData["Link"]).GetTypedData(typeof(Link));
							FillLink(obj, item.Link);
						}
						else
							item.Link = (Link)VALDEZAModelData.GetLink((string)pkfieldData["Link"]).GetTypedData(typeof(Link));
						// Only Collection and ValueReference links store a value in a column of
						// the parent table. Every other link type leaves the field with no
						// DataColumn.
						if(item.Link.Type == LinkType.Collection ||
							item.Link.Type == LinkType.ValueReference)
							item.DataColumn = obj.Table.Columns[((string)pkfieldData["DataColumn"])];
						else
							item.DataColumn = null;
					}
				}
			}
			else
				obj = (BusinessObject)dataPackage.GetTypedData(typeof(BusinessObject));
			Debug.Assert(obj != null);
			return obj;
		}
		
		/// <summary>
		/// A newly loaded table has each column's DataType resolved from its stored name. An
		/// attached table is returned without refilling its columns.
		/// </summary>
		internal static Table GetTable(string name)
		{
			DataPackage dataPackage = VALDEZAModelData.GetTable(name);
			if(dataPackage.IsAttached)
				return (Table)dataPackage.GetTypedData(typeof(Table));
			else
			{
				Table table = (Table)dataPackage.GetTypedData(typeof(Table));
				foreach(Column col in table.Columns) FillColumn(col);
				return table;
			}
		}
		
		internal static KDAssembly GetKDAssembly(string name)
		{
			DataPackage dataPackage = VALDEZAModelData.GetKDAssembly(name);
			if(dataPackage.IsAttached)
				return (KDAssembly)dataPackage.GetTypedData(typeof(KDAssembly));
			else
			{
				KDAssembly assembly = (KDAssembly)dataPackage.GetTypedData(typeof(KDAssembly));
				return assembly;
			}
		}

		private static void FillColumn(Column col)
		{
			DataPackage data = col.GetData();
			col.DataType = (KDDataType)GetEnumData((string)data["DataType"], (typeof(KDDataType)));
		}

		/// <summary>
		/// Sets the link type, loads the child business object, fills only the references that type
		/// uses and nulls the rest. Then it swaps the stored link-field rows for the child's own
		/// field packages.
		/// </summary>
		private static void FillLink(BusinessObject bo, Link linkObject)
		{
			DataPackage data = linkObject.GetData();
			linkObject.Type = (LinkType)GetEnumData((string)data["Type"], (typeof(LinkType)));
			// This calls GetBusinessObject again, so a child that has links of its own is loaded
			// and filled before this link is finished.
			linkObject.ChildObject = GetBusinessObject((string)data["ChildObject"]);
			switch(linkObject.Type)
			{
				case LinkType.Collection:
				case LinkType.CollectionReference:
					// Collection-style links join a column in the child's table to a field of the
					// parent object bo.
					linkObject.ChildColumn = linkObject.ChildObject.Table.Columns[(string)data["ChildColumn"]];
					linkObject.ParentField = bo.Fields[(string)data["ParentField"]];
					linkObject.ChildField = null;
					linkObject.IntersectTable = null;
					linkObject.IntersectParentColumn = null;
					linkObject.IntersectChildColumn = null;
					break;
				case LinkType.PointerReference:
				case LinkType.ValueReference:
					// Reference links point at a field of the child object. The parent side needs
					// no field or column.
					linkObject.ChildField = linkObject.ChildObject.Fields[(string)data["ChildField"]];
					linkObject.IntersectTable = null;
					linkObject.IntersectParentColumn = null;
					linkObject.IntersectChildColumn = null;
					linkObject.ParentField = null;
					linkObject.ChildColumn = null;					
					break;
				case LinkType.ManyToMany:
					// Both intersect columns come from the intersect table.
					linkObject.IntersectTable = GetTable((string)data["IntersectTable"]);
					linkObject.IntersectParentColumn = linkObject.IntersectTable.Columns[(string)data["IntersectParentColumn"]];
					linkObject.IntersectChildColumn = linkObject.IntersectTable.Columns[(string)data["IntersectChildColumn"]];
					linkObject.ChildField = null;
					linkObject.ParentField = null;
					linkObject.ChildColumn = null;					
					break;
				default:
					// Any other link type stops the load with an exception naming that type.
					throw new Exception("unexpected linktype:" + linkObject.Type);
			}
			//fill the link fields
			DataPackageCollection fieldsData = (DataPackageCollection)data["LinkFields"];
			// Each stored row names a field of the child object. The matching Field objects are
			// gathered in stored order.
			FieldCollection linkFields = new FieldCollection();
			foreach(DataPackage item in fieldsData)
				linkFields.Add(linkObject.ChildObject.Fields[(string)item["LinkField"]]);
			// The raw rows are cleared and LinkFields is replaced with the fields' own packages,
			// so the cached link data now holds the child fields themselves.
			fieldsData.Clear();
			data["LinkFields"] = linkFields.DataPackages;
		}

		/// <summary>
		/// Scans the public static fields of the enum type and returns the value of the first one
		/// whose name equals enumValue after lowercasing both. For example, "valuereference"
		/// returns LinkType.ValueReference.
		/// </summary>
		private static object GetEnumData(string enumValue, Type enumType)
		{
			System.Reflection.FieldInfo[] fieldList = enumType.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			//hack：大小写忽略
			foreach(System.Reflection.FieldInfo item in fieldList)
				if(enumValue.ToLower().Equals(item.Name.ToLower()))
					return item.GetValue(null);
			// If no member matches, the exception names both the value and the enum type.
			throw new Exception("can't find the name:" + enumValue + " in type:" + enumType.Name);
		}
		
		/// <summary>
		/// The whole Language table, taken from the cached model data, is converted to a typed
		/// collection.
		/// </summary>
		public static LanguageCollection GetLanguages()
		{
			LanguageCollection col = (LanguageCollection)VALDEZAModelData.GetLanguages().GetTypedData(typeof(LanguageCollection));
			return col;
		}
	}
	#endregion	
}
