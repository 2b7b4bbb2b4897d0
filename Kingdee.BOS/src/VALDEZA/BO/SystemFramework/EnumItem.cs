/*
 * One named integer constant of an enumeration type. Name and Value are kept in the base object's
 * property store rather than in fields.
 */
using System;
using System.Runtime.Serialization;
using Kingdee.BOS.SystemFramework;
namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	/// <summary>
	/// 列举型里的常数
	/// </summary>
	[Serializable]
	public class EnumItem : CoreObjectBase, IEnumItem
	{
		public EnumItem(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
		protected EnumItem(){}
		public string Name
		{
			get { return (string)GetProperty("Name", typeof(string)); }
			set { SetProperty("Name", value); }
		}

		public int Value
		{
			get { return (int)GetProperty("Value", typeof(int)); }
			set { SetProperty("Value", value); }
		}

		/// <summary>
		/// Has nothing to refresh, because the class caches no values and each getter reads the
		/// property store directly.
		/// </summary>
		public void SetData(DataPackage data)
		{
			//do nothing
		}

	}
}
