/*
 * Holds one comparison made of a field name, a value and a CompareType, and CompareExpression
 * turns that type into its operator text. The two-argument constructor defaults the comparison to
 * Equal. SetData refills the three fields from the object's stored properties.
 */
using System;
using System.Runtime.Serialization;
using Kingdee.BOS.SystemFramework;
namespace Kingdee.BOS.SystemFramework
{
	#region Class
	/// <summary>
	/// 过滤条件
	/// </summary>
	[Serializable]
	public class Filter: CoreObjectBase
	{
		#region 构造函数
		public Filter(SerializationInfo info, StreamingContext context) : base(info, context)
		{}

		/// <summary>
		/// The parameterless constructor leaves the name and value null and the CompareType at its
		/// enum default.
		/// </summary>
		protected Filter()
		{}


		public Filter(string fieldName, object compareValue)
		{
			this.Initial(fieldName, compareValue,CompareType.Equal);
		}

		public Filter(string fieldName, object compareValue, CompareType compareType)
		{
			this.Initial(fieldName, compareValue, compareType);
		}


		private void Initial(string fieldName, object compareValue, CompareType compareType)
		{
			this.FieldName = fieldName;
			this.CompareValue = compareValue;
			this.CompareType = compareType;
		}
		#endregion
		#region 数据成员
		private string m_FieldName = null;
		private CompareType m_CompareType;
		private object m_CompareValue = null;
		
		public string FieldName
		{
			get{return this.m_FieldName;}
			set{this.m_FieldName = value;}
		}

		public CompareType CompareType
		{
			get{return this.m_CompareType;}
			set{this.m_CompareType = value;}
		}

		public object CompareValue
		{
			get{return this.m_CompareValue;}
			set{this.m_CompareValue = value;}
		}
		#endregion
		#region MCM System framework
		/// <param name="data"></param>
		public void SetData(DataPackage data)
		{
			// Each value is read from the base object's property store and cached in its matching
			// field, which the public properties then return.
			m_FieldName = (string)GetProperty("FieldName", typeof(string));
			m_CompareType = (CompareType)GetProperty("CompareType", typeof(CompareType));
			m_CompareValue = GetProperty("CompareValue", typeof(object));
		}
		#endregion

		#region 方法
		public string CompareExpression
		{
			get
			{
				string result = null;
				// Maps the type to operator text; for example, GatherThanOrEqual gives ">=" and
				// Include gives "In". A CompareType outside the eight listed cases throws instead
				// of returning null.
				switch(this.CompareType)
				{
					case CompareType.Equal:
						result = "=";
						break;
					case CompareType.GatherThan:
						result = ">";
						break;
					case CompareType.LessThan:
						result = "<";
						break;
					case CompareType.GatherThanOrEqual:
						result = ">=";
						break;
					case CompareType.LessThanOrEqual:
						result = "<=";
						break;
					case CompareType.Like:
						result = "like";
						break;
					case CompareType.NotEqual:
						result = "<>";
						break;
					case CompareType.Include:
						result = "In";
						break;
					default:
						throw new Exception("hasn't this compare type");
				}
				return result;
			}
		}
		#endregion
	}
	#endregion
}
