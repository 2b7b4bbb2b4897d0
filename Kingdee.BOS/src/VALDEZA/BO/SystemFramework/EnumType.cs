/*
 * Describes an enumeration type as a Name plus its EnumItemCollection. Both are stored in the base
 * object's property store and read again on each access.
 */
using System;
using System.Runtime.Serialization;
using Kingdee.BOS.SystemFramework;
namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	/// <summary>
	/// 列举型的类型
	/// </summary>
	[Serializable]
	public class EnumType: CoreObjectBase,IEnumType
	{
		public EnumType(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
		
		protected EnumType()
		{
		}

		//名称,必须是唯一的
		public string Name
		{
			get { return (string)GetProperty("Name", typeof(string)); }
			set { SetProperty("Name", value); }
		}
		
		public EnumItemCollection Items
		{
			get { return (EnumItemCollection)GetProperty("Items", typeof(EnumItemCollection)); }
			set { SetProperty("Items", value); }
		}
		
		/// <summary>
		/// Exposes the same collection as IEnumItemCollection, for callers that only know the
		/// IEnumType interface.
		/// </summary>
		IEnumItemCollection IEnumType.Items
		{
			get { return this.Items; }
		}

		public void SetData(DataPackage data)
		{
			//do nothing,but required
		}
	}
}
