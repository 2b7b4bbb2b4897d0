using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Kingdee.BOS.SystemFramework
{
	/// <summary>
	/// 排序器类
	/// </summary>
	[Serializable]
	public class Sorter : CoreObjectBase
	{
		#region Construct

		// Special constructor for serialization
		/// <summary>
		/// Construct from serialization info and context
		/// </summary>
		public Sorter(SerializationInfo info, StreamingContext context) : base(info,context)
		{}

		/// <summary>
		/// The default constructor
		/// </summary>
		protected Sorter()
		{
		}

		/// <summary>
		/// ctor
		/// </summary>
        /// <param name="fieldName">字段名称</param>
		public Sorter(string fieldName)
		{
			// The default order is SortType.ASC with no format.
			Initial(fieldName,SortType.ASC,null);
		}
		/// <summary>
		/// ctor
		/// </summary>
        /// <param name="fieldName">字段名称</param>
		/// <param name="sortType">排序方式</param>
		public Sorter(string fieldName, SortType sortType)
		{
			Initial(fieldName,sortType,null);
		}

		/// <summary>
		/// ctor
		/// </summary>
        /// <param name="fieldName">字段名称</param>
		/// <param name="sortType">排序方式</param>
		/// <param name="format">格式</param>
		public Sorter(string fieldName, SortType sortType, string format)
		{
			Initial(fieldName,sortType,format);
		}

		/// <summary>
		/// This is the single initialisation path for the public constructors. The protected and
		/// serialization constructors skip it, leaving FieldName and Format null and SortType at
		/// the enum's zero value.
		/// </summary>
		private void Initial(string fieldName, SortType sortType, string format)
		{
			this.FieldName = fieldName;
			this.SortType = sortType;
			this.Format = format;
		}
		#endregion

		#region Property
		/// <summary>
		/// C段名称,?作排序根?.
		/// </summary>
		public string FieldName
		{
			get { return m_FieldName; }
			set { m_FieldName = value; }
		}

		/// <summary>
		/// 排序方式,升序或降序.
		/// </summary>
        public SortType SortType
		{
			get { return m_SortType; }
			set { m_SortType = value; }
		}

		/// <summary>
		/// 格式
		/// </summary>
		public string Format
		{
			get { return m_Format; }
			set { m_Format = value; }
		}

		#endregion
        SortType    m_SortType;
        string      m_FieldName = null;
        string      m_Format = null;

        /// <summary>
        /// 从属性中读取数据
        /// </summary>
        /// <param name="data">数据包</param>
        public void SetData(DataPackage data)
        {
            // Values are read back through GetProperty. SortType must be present, because unboxing
            // a null result throws NullReferenceException.
            m_FieldName = (string)GetProperty("FieldName", typeof(string));
            m_SortType = (SortType)GetProperty("SortType", typeof(SortType));
            m_Format = (string)GetProperty("Format", typeof(string));
        }
	}
}
