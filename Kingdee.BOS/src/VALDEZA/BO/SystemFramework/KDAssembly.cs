/*
 * Records an assembly by a Name and a DllName, both cached in fields. SetData refreshes both from
 * the base object's property store, while the setters change only the cached fields.
 */
using System;
using System.Runtime.Serialization;
using Kingdee.BOS.SystemFramework;
namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	/// <summary>
	/// 程序集
	/// </summary>
	[Serializable]
	public class KDAssembly :CoreObjectBase,IKDAssembly
	{
		#region 构造函数
		public KDAssembly(SerializationInfo info, StreamingContext context) : base(info, context)
		{		}
		
		/// <summary>
		/// The protected parameterless constructor leaves both names null until SetData or the
		/// setters assign them.
		/// </summary>
		protected KDAssembly()
		{
		}

		#endregion

		#region 数据成员
		private string m_Name = null;
		private string m_DllName = null;
		
		public string Name
		{
			get{return this.m_Name;}
			set{this.m_Name = value;}
		}
		
		public string DllName
		{
			get{return this.m_DllName;}
			set{this.m_DllName = value;}
		}
		#endregion

		#region MCM System framework
		/// <param name="data"></param>
		public void SetData(DataPackage data)
		{
			m_Name = (string)GetProperty("Name", typeof(string));
			m_DllName = (string)GetProperty("DllName", typeof(string));
		}
		#endregion

	}
}
