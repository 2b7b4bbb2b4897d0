/*
 * Reads serialized objects out of the resource set "Kingdee.BOS.SystemFramework.Objects" embedded
 * in this assembly, and names a set of string constants for other code to use.
 */
using System.IO;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;

namespace Kingdee.BOS.VALDEZA.BO.SystemFramework
{
	public class BOSResource
	{
		/// <summary>
		/// Created once when the class is initialized and shared by every call to GetObject.
		/// </summary>
		private static ResourceManager m_RM = new ResourceManager("Kingdee.BOS.SystemFramework.Objects", typeof(BOSResource).Assembly);

		public static readonly string s_LanguageCollection = "Languages";
		public static readonly string s_BusinessObject = "VALDEZABusinessObject";
		public static readonly string s_Link = "VALDEZALink";
		public static readonly string s_Table = "VALDEZATable";
		public static readonly string s_Field = "VALDEZAField";
		public static readonly string s_Method = "VALDEZAMethod";
		public static readonly string s_Column = "VALDEZAColumn";
		public static readonly string s_Index = "VALDEZAIndex";
		public static readonly string s_IndexColumn = "VALDEZAIndexColumn";
		public static readonly string s_FKey = "OCMFKey";
		public static readonly string s_FKeyColumn = "OCMFKeyColumn";
		public static readonly string s_UserKey = "VALDEZAUserKey";
		public static readonly string s_UserKeyColumn = "VALDEZAUserKeyColumn";
		public static readonly string s_EnumItem = "VALDEZAEnumItem";
		public static readonly string s_EnumType = "VALDEZAEnumType";
		public static readonly string s_Assembly = "VALDEZAAssembly";
		public static readonly string s_Language = "VALDEZALanguage";
		public static readonly string s_Function = "VALDEZAFunction";
		public static readonly string s_Parameter = "VALDEZAParameter";
		public static readonly string s_Operate = "VALDEZAOperate";
		public static readonly string s_BillType = "VALDEZABillType";

		public BOSResource()
		{
		}

		/// <summary>
		/// Looks up the named resource, which must be a byte array, and rebuilds the object with
		/// BinaryFormatter. A missing name yields null bytes, so constructing the MemoryStream
		/// throws. Each call returns a fresh deserialized instance, not a shared one.
		/// </summary>
		public static object GetObject(string name)
		{
			byte[] bytes = (byte[])m_RM.GetObject(name);
			MemoryStream stream = new MemoryStream(bytes);
			BinaryFormatter formatter = new BinaryFormatter();
			object result = formatter.Deserialize(stream);
			stream.Close();
			System.Diagnostics.Debug.Assert(result != null);
			return result;
		}
	}
}
