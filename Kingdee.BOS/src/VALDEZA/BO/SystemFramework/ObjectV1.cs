/*
 * Defines a method parameter and a typed collection of parameters. Every public constructor except
 * the serialization one passes its arguments to Initial, which fills in whatever the caller left
 * out. SetData later reloads every member from the object's stored properties. ParameterCollection
 * keeps Parameter items in the base List and returns them by position or by name. Each
 * IParameterCollection indexer hands off to the typed indexer of the same kind.
 */
using System;
using System.Xml.Serialization;
using Kingdee.BOS.SystemFramework;
using Kingdee.BOS.VALDEZA.BO.SystemFramework;
namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	#region Parameter
	/// <summary>
	/// A method parameter. Any constructor argument left out defaults to IN mode, no business
	/// object and an empty InitialValue.
	/// </summary>
	[Serializable]
	public class Parameter : CoreObjectBase,IParameter
	{
		private string m_Name = null;
		private ParameterType m_DataType;
		private ParameterMode m_Mode;
		private IBusinessObject m_BusinessObject = null;
		private string m_InitialValue = null;
		private int m_Sequence;

		/// <summary>
		/// The serialization constructor only hands info and context to the base. It does not call
		/// Initial, so none of Initial's defaults are applied here.
		/// </summary>
		public Parameter(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		
		/// <summary>
		/// Name stays null and the type is STRING.
		/// </summary>
		public Parameter() 
		{
			Initial(null, ParameterType.STRING, ParameterMode.IN, null, "");
		}
		
		public Parameter(string name, ParameterType dataType)
		{
			Initial(name, dataType, ParameterMode.IN, null, "");
		}
		
		public Parameter(string name, ParameterType dataType, ParameterMode mode)
		{
			Initial(name, dataType, mode, null, "");
		}
		
		public Parameter(string name, ParameterType dataType, ParameterMode mode, IBusinessObject businessObject)
		{
			Initial(name, dataType, mode, businessObject, "");
		}
		
		public Parameter(string name, ParameterType dataType, ParameterMode mode, IBusinessObject businessObject, string initialValue) 
		{
			Initial(name, dataType, mode, businessObject, initialValue);
		}
		
		/// <summary>
		/// Sequence is not set here. It stays 0 until SetData reads it.
		/// </summary>
		private void Initial(string name, ParameterType dataType, ParameterMode mode, IBusinessObject businessObject, string initialValue)
		{
			// The setters just store each value, so a null name or a null initialValue is kept as
			// given.
			Name = name;
			DataType = dataType;
			Mode = mode;
			BusinessObject = businessObject;
			InitialValue = initialValue;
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

		public ParameterType DataType
		{
			get
			{
				return m_DataType;
			}
			set
			{
				m_DataType =  value;
			}
		}

		public ParameterMode Mode
		{
			get
			{
				return m_Mode;
			}
			set
			{
				m_Mode =  value;
			}
		}

		public IBusinessObject BusinessObject
		{
			get
			{
				return m_BusinessObject;
			}
			set
			{
				m_BusinessObject =  value;
			}
		}

		public string InitialValue
		{
			get
			{
				return m_InitialValue;
			}
			set
			{
				m_InitialValue =  value;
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
		
		/// <summary>
		/// Reloads every member from the object's properties.
		/// </summary>
		public void SetData(DataPackage data)
		{
			m_Name =  (string)GetProperty("Name", typeof(string));
			m_DataType =  (ParameterType)GetProperty("DataType", typeof(ParameterType));
			m_Mode =  (ParameterMode)GetProperty("Mode", typeof(ParameterMode));
			// BusinessObject is read as the interface type. Unlike the references in Link.SetData,
			// the object it points to is not re-synced with its own data.
			m_BusinessObject =  (IBusinessObject)GetProperty("BusinessObject", typeof(IBusinessObject));
			m_InitialValue =  (string)GetProperty("InitialValue", typeof(string));
			m_Sequence = (int)GetProperty("Sequence", typeof(int));
		}
	}
	#endregion	
	
	#region ParameterCollection
	[Serializable]
	public class ParameterCollection : CoreCollectionBase, IParameterCollection
	{
		public Parameter this[int index]
		{
			get
			{
				return (Parameter)(List[index]);
			}
		}
		
		/// <summary>
		/// Looks up by name through CoreCollection. The int indexer looks up by position.
		/// </summary>
		public Parameter this[string name]
		{
			get
			{
				return (Parameter)(CoreCollection[name]);
			}
		}

		#region Implements IParameterCollection
		IParameter IParameterCollection.this[int index]
		{
			get
			{
				return this[index];
			}
		}

		/// <summary>
		/// This indexer and the int one return whatever the typed indexers return, so lookups
		/// through IParameterCollection behave the same as direct ones.
		/// </summary>
		IParameter IParameterCollection.this[string name]
		{
			get
			{
				return this[name];
			}
		}
		#endregion
		
		/// <summary>
		/// Returns the position that List.Add reports for the new item.
		/// </summary>
		public int Add(Parameter item)
		{
			return List.Add(item);
		}
		
		public void Insert(int index, Parameter item)
		{
			List.Insert(index, item);
		}

		public void Remove(Parameter item)
		{
			List.Remove(item);
		}
		
		public int IndexOf(Parameter item)
		{
			return List.IndexOf(item);
		}

		public bool Contains(Parameter item)
		{
			return List.Contains(item);
		}

		/// <summary>
		/// Names Parameter as the element type of this collection to the base class.
		/// </summary>
		public override Type ChildType
		{
			get
			{
				return typeof(Parameter);
			}
		}
	}
	#endregion	
}
