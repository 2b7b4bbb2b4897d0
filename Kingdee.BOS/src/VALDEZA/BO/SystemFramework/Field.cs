/*
 * Describes one field of a business object: its name, its data type, an optional database column,
 * a calculation expression, a Link to another object, an EnumType, sequence settings, and a
 * default value kept as text. The values live in private fields. SetData copies them in from the
 * base object's property store, including the nested Column, Link and EnumType objects, and the
 * explicit IField members hand out those same objects through their interface types.
 * GetDefautValue converts the stored default text into a value of the field's DataType.
 */
using System;
using System.Runtime.Serialization;
using Kingdee.BOS.SystemFramework;
namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	/// <summary>
	/// 字段
	/// </summary>
	[Serializable]
	public class Field : CoreObjectBase,IField
	{
		#region 数据成员
		private string m_Name = null;
		private FieldDataType m_DataType;
		private Column m_DataColumn = null;
		private bool m_IsCalculated;
		private string m_Expression = null;
		private bool m_IsLinkField;
		private Link m_Link = null;
		private EnumType m_EnumType = null;
		private bool m_IsSequence;
		private int m_Sequence;

		private string m_InnerDefalutValue = null;
		#endregion

		public Field(SerializationInfo info, StreamingContext context) : base(info, context)
		{		}

		public Field(string name, FieldDataType dataType)
		{
			this.Initial(name, dataType);
		}



		public Field()
		{
			// A parameterless Field starts with no name and the String data type.
			this.Initial(null, FieldDataType.String);
		}

		/// <summary>
		/// Resets only the core settings. Link, EnumType, the sequence values and the default text
		/// are not touched here, so they keep their field initial values.
		/// </summary>
		private void Initial(string name, FieldDataType dataType)
		{
			this.Name = name;
			this.DataType = dataType;
			this.DataColumn = null;
			this.IsCalculated = false;
			this.Expression = null;
			this.IsLinkField = false;
		}

		public string Name
		{
			get{return this.m_Name;}
			set{this.m_Name = value;}
		}
		
		public FieldDataType DataType
		{
			get{return this.m_DataType;}
			set{this.m_DataType = value;}
		}

		public Column DataColumn
		{
			get{return this.m_DataColumn;}
			set{this.m_DataColumn = value;}
		}

		public bool IsCalculated
		{
			get{return this.m_IsCalculated;}
			set{this.m_IsCalculated = value;}
		}

		public string Expression
		{
			get{return this.m_Expression;}
			set{this.m_Expression = value;}
		}

		public bool IsLinkField
		{
			get{return this.m_IsLinkField;}
			set{this.m_IsLinkField = value;}
		}

		public Link Link
		{
			get{return this.m_Link;}
			set{this.m_Link = value;}
		}

		public EnumType EnumType
		{
			get{return this.m_EnumType;}
			set{this.m_EnumType = value;}
		}

		
		public bool IsSequence
		{
			get{return this.m_IsSequence;}
			set{this.m_IsSequence = value;}
		}

		public int Sequence
		{
			get{return this.m_Sequence;}
			set{this.m_Sequence = value;}
		}


		#region 方法

		private string InnerDefalutValue
		{
			set{ this.m_InnerDefalutValue = value;}
			get{ return m_InnerDefalutValue;}
		}

		private object GetDefautValue()
		{
			string defaultValue = this.InnerDefalutValue;
			object result = null;
			// Null text and empty text both mean no default, whatever the DataType is.
			if( (defaultValue == null) || ( defaultValue == string.Empty))
			{
				return null;
			}
			else
			{
				// Parses the text according to DataType: "true" for Bool gives true, "42" for Int
				// or Enum gives 42, and String returns the text unchanged. Bytes, VALDEZAObject,
				// ObjectID and VALDEZACollection yield null. Text that does not parse makes
				// Convert or the Guid constructor throw, and a DataType outside the listed cases
				// throws as well.
				switch(DataType)
				{
					case FieldDataType.Bool:
						result = Convert.ToBoolean(defaultValue);
						break;
					case 	FieldDataType.GUID:
						result = new System.Guid(defaultValue);
						break;
					case 	FieldDataType.Decimal:
						result = Convert.ToDecimal(defaultValue);
						break;
					case 	FieldDataType.Byte:
						result = Convert.ToByte(defaultValue);
						break;
					case 	FieldDataType.Int:
						result = Convert.ToInt32(defaultValue);
						break;
					case 		FieldDataType.Enum:
						result = Convert.ToInt32(defaultValue);
						break;
					case 		FieldDataType.Double:
						result = Convert.ToDouble(defaultValue);
						break;
					case 		FieldDataType.DateTime:
						result = Convert.ToDateTime(defaultValue);
						break;
					case 		FieldDataType.String:
						result = defaultValue;
						break;
					case 		FieldDataType.Bytes:
						break;
					case 		FieldDataType.VALDEZAObject:
					case 		FieldDataType.ObjectID:
					case 		FieldDataType.VALDEZACollection:
						//do nothing,this datatype hasn't the defaultvalue
						break;
					default:
						throw new Exception("Illegal FieldDataType");
				}
				return result;
			}
		}

		#region interface implementation

		IEnumType IField.EnumType
		{
			get { return this.EnumType; }
		}

		ILink IField.Link
		{
			get { return this.Link; }
		}

		IColumn IField.DataColumn
		{
			get { return this.DataColumn; }
		}

		public void SetData(DataPackage data)
		{
			m_Name = (string)GetProperty("Name", typeof(string));
			m_DataType = (FieldDataType)GetProperty("DataType", typeof(FieldDataType));
			m_DataColumn = (Column)GetProperty("DataColumn", typeof(Column));
			// Each nested object that is present gets SetData with its own data, so its cached
			// fields are filled too. The same step is repeated below for Link and EnumType, and
			// the null checks skip fields that have none.
			if(m_DataColumn != null)
			{
				m_DataColumn.SetData(m_DataColumn.GetData());
			}
			m_IsCalculated = (Boolean)GetProperty("IsCalculated", typeof(Boolean));
			m_Expression = (string)GetProperty("Expression", typeof(string));
			m_IsLinkField = (Boolean)GetProperty("IsLinkField", typeof(Boolean));
			m_Link = (Link)GetProperty("Link", typeof(Link));
			if(m_Link != null)
			{
				m_Link.SetData(m_Link.GetData());
			}
			m_EnumType = (EnumType)GetProperty("EnumType", typeof(EnumType));
			if(m_EnumType != null)
			{
				m_EnumType.SetData(m_EnumType.GetData());
			}
			m_IsSequence = (Boolean)GetProperty("IsSequence", typeof(Boolean));;
			m_Sequence = (int)GetProperty("Sequence", typeof(int));

			// Only the raw text is loaded here; it is not converted until GetDefautValue is
			// called.
			m_InnerDefalutValue = (string)GetProperty("InnerDefalutValue", typeof(string));
		}
		#endregion
		#endregion
	}
}
