/*
 * One language entry with a Name, an ID and a flag marking the default language. All three are
 * read and written through the base object's property store.
 */
using System;
using System.Runtime.Serialization;
using Kingdee.BOS.SystemFramework;
namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	/// <summary>
	/// 语言
	/// </summary>
	[Serializable]
	public class Language : CoreObjectBase,ILanguage
	{
		public Language(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
		
		protected Language(){}
		
		public string Name
		{
			get { return (string)GetProperty("Name", typeof(string)); }
			set { SetProperty("Name", value); }
		}

		public string ID
		{
			get { return (string)GetProperty("ID", typeof(string)); }
			set { SetProperty("ID", value); }
		}

		public bool IsDefault
		{
			// Read without a type argument and unboxed to bool, so the stored value must already
			// be a boolean.
			get { return (bool)GetProperty("IsDefault"); }
			set { SetProperty("IsDefault", value); }
		}

		public void SetData(DataPackage data)
		{
			//do nothing,but required
		}
	}
}
