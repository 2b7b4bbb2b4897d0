/*
 * Joins two conditions with a LogicLinkType, forming one node of a tree of conditions. Both sides
 * are typed object, so a side may hold a Filter, another FilterGroup or null. The constructor
 * chosen sets the link: two operands default to And, and a single operand becomes Not with an
 * empty right side. SetData reloads all four members from the stored properties.
 */
using System;
using System.Runtime.Serialization;
using Kingdee.BOS.SystemFramework;
namespace Kingdee.BOS.SystemFramework
{
	/// <summary>
	/// 过滤条件组(二叉树结构)
	/// </summary>
	[Serializable]
	public class FilterGroup :CoreObjectBase
	{
		#region 构造函数
		public FilterGroup(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
		protected FilterGroup(){}

		public FilterGroup(object leftFilter, object rightFilter,LogicLinkType logicLinkType)
		{
			this.Initial(leftFilter, rightFilter,logicLinkType);
		}

		public FilterGroup(object leftFilter, object rightFilter)
		{
			this.Initial(leftFilter, rightFilter,LogicLinkType.And);
		}

		public FilterGroup(object leftFilter)
		{
			this.Initial(leftFilter, null,LogicLinkType.Not);
		}

		private void Initial(object leftFilter, object rightFilter, LogicLinkType logicLinkType)
		{
			this.LeftFilter = leftFilter;
			this.RightFilter = rightFilter;
			this.LogicLinkType = logicLinkType;
			// Every constructor clears the bracket flag, so it has to be set afterwards to mark a
			// group as parenthesised.
			this.IsBracket = false;
		}

		#endregion
		#region 数据成员
		private object m_LeftFilter = null;
		private object m_RightFilter = null;
		private LogicLinkType m_LogicLinkType;
		private bool m_IsBracket;

		/// <summary>
		/// 左边的过滤条件
		/// </summary>
		public object LeftFilter
		{
			get{return this.m_LeftFilter;}
			set{this.m_LeftFilter = value;}
		}

		/// <summary>
		/// 右边的过滤条件
		/// </summary>
		public object RightFilter
		{
			get{return this.m_RightFilter;}
			set{this.m_RightFilter = value;}
		}

		/// <summary>
		/// 逻辑关系
		/// </summary>
		public LogicLinkType LogicLinkType
		{
			get{return this.m_LogicLinkType;}
			set{this.m_LogicLinkType = value;}
		}

		/// <summary>
		/// 是否有括号
		/// </summary>
		public bool IsBracket
		{
			get{return this.m_IsBracket;}
			set{this.m_IsBracket = value;}
		}
		#endregion

		public string Expression
		{
			get
			{
				throw new Exception("not supplyed");
			}
		}

		#region MCM System framework
		/// <param name="data"></param>
		public void SetData(DataPackage data)
		{
			m_LeftFilter = GetProperty("LeftFilter");
			m_RightFilter = GetProperty("RightFilter");
			m_LogicLinkType = (LogicLinkType)GetProperty("LogicLinkType", typeof(LogicLinkType));
			// IsBracket is fetched without a type argument and unboxed to bool, so the stored
			// value must already be a boolean or the cast throws.
			m_IsBracket = (bool)GetProperty("IsBracket");
		}
		#endregion
	}
}
