/*
 * Holds a table's name, columns, indexes and foreign keys as a serializable core object. It
 * exposes them both as settable properties and through ITable's read-only members. SetData
 * refreshes the four fields from values read by GetProperty, then makes each column refresh its
 * own fields the same way.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using Kingdee.BOS.SystemFramework;

namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	/// <summary>
	/// Table 
	/// </summary>
	[Serializable]	
	public class Table : CoreObjectBase, ITable
	{
		#region private Field define

		private string					m_Name					= null;
		private ColumnCollection		m_Columns				= null;
		private IIndexCollection	    m_Indexes				= null;
		private IFKeyCollection			m_FKeys					= null;

		#endregion

		#region cs

		/// <summary>
		/// Construct from serialization info and context
		/// </summary>
		public Table(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		/// <summary>
		/// The default constructor
		/// </summary>
		protected Table()
		{
		}
		#endregion

		#region "Properties"

		/// <summary>
		/// 表名
		/// </summary>
		public string Name
		{
			get	{ return m_Name;}
			set { m_Name = value;}
		}

		/// <summary>
		/// 列集合
		/// </summary>
		public ColumnCollection Columns
		{
			get	{ return m_Columns;	}
			set	{ m_Columns = value; }
		}
		/// <summary>
		/// Explicit ITable member that returns the same collection as the public Columns property,
		/// typed as the interface.
		/// </summary>
		IColumnCollection ITable.Columns
		{
			get	{ return Columns;	}
		}
		
		/// <summary>
		/// 索引集合
		/// </summary>
		public IIndexCollection Indexes
		{
			get	{ return m_Indexes;	}
			set	{ m_Indexes = value; }
		}

		IIndexCollection ITable.Indexes
		{
			get	{ return Indexes;	}
		}

		/// <summary>
		/// 外键集合
		/// </summary>
		public IFKeyCollection FKeys
		{
			get	{ return m_FKeys;	}
			set	{ m_FKeys = value;	}
		}
		IFKeyCollection ITable.FKeys
		{
			get	{ return FKeys;		}
		}

		#endregion

        #region IChanegableBusinessObject Members

        /// <summary>
        /// 从属性中读取数据
        /// </summary>
        /// <param name="data">数据包</param>
        public void SetData(DataPackage data)
        {
            m_Name = (string)GetProperty("Name", typeof(string));
            m_Columns = (ColumnCollection)GetProperty("Columns", typeof(ColumnCollection));
            // A table without columns leaves m_Columns null and skips the column pass.
            if(m_Columns != null)
            {
                // Each column reloads its fields from its own data package, so the column objects
                // match their stored data once the table is loaded.
                foreach(Column c in m_Columns)
                    c.SetData(c.GetData());
            }
            m_Indexes = (IIndexCollection)GetProperty("Indexes", typeof(IIndexCollection));
            m_FKeys = (IFKeyCollection)GetProperty("FKeys", typeof(IFKeyCollection));
        }

        #endregion
    }
}
