/*
 * Pairs a function name with its collection of operations. Both are cached in fields that SetData
 * fills from the base object's property store.
 */
using System;
using System.Runtime.Serialization;
using Kingdee.BOS.SystemFramework;
namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	/// <summary>
	/// 功能
	/// </summary>
	[Serializable]
	public class Function : CoreObjectBase,IFunction
	{
		#region 构造函数
		public Function(SerializationInfo info, StreamingContext context) : base(info, context)
		{		}
		protected Function()
		{}
		#endregion

		#region 数据成员
		private string m_Name = null;
		private IOperateCollection m_Operates = null;

		
		

		public string Name
		{
			get{return this.m_Name;}
			set{this.m_Name = value;}
		}
			
		public IOperateCollection Operates
		{
			get{return this.m_Operates;}
			set{this.m_Operates = value;}
		}
		#endregion
		#region 接口实现

		/// <summary>
		/// The explicit member returns the same collection as the public Operates property.
		/// </summary>
		IOperateCollection IFunction.Operates
		{
			get { return this.Operates; }
		}

		#endregion

		#region MCM System framework
		public void SetData(DataPackage data)
		{
			m_Name = (string)GetProperty("Name", typeof(string));
			// The operations are cast to the interface IOperateCollection, so any implementation
			// of that interface is accepted.
			m_Operates = (IOperateCollection)GetProperty("Operates", typeof(IOperateCollection));

		}
		#endregion
	}
}
