namespace Kingdee.BOS.SystemFramework
{
    using System.Resources;
    using System.Reflection;

    /// <summary>
    /// 资源文件操作类
    /// </summary>
    public class Res
    {
        /// <summary>
        /// Strings come from the ResourceLib resources embedded in this assembly. The base name
        /// must match the embedded resource name, or lookups throw
        /// MissingManifestResourceException. The public fields below are key names whose value
        /// equals the field name. The VALDEZA* keys are not readonly, and assigning one changes the key
        /// every later lookup uses. Keys used by BOSErrorInfo are passed to string.Format. Their
        /// texts must hold as many placeholders as it supplies: InvalidParamValue one,
        /// MissingProperty two, MissingRecord three.
        /// </summary>
        private static ResourceManager m_RM = new ResourceManager("Kingdee.BOS.SystemFramework.ResourceLib", typeof(Res).Assembly);

        /// <summary>
        /// 获取指定语言的字符串
        /// </summary>
        /// <param name="name">资源字符串的名称</param>
        /// <returns>用相应区域性的资源进行格式化的字符串值；如果在资源集的任何文化背景下都找不到该资源，则为 null。</returns>
		public static string GetString(string name)
		{
            // A known repository connection decides the culture. Without one, ResourceManager
            // falls back to the current thread's UI culture.
            if (BOSRuntimeData.RepositoryConnectionInfo != null)
            {
                return GetString(name, BOSRuntimeData.RepositoryConnectionInfo);
            }
            else
                return m_RM.GetString(name);
		}

        /// <summary>
        /// 获取指定语言的字符串
        /// </summary>
        /// <param name="name">资源字符串的名称</param>
		/// <param name="connInfo">数据库连接信息</param>
        /// <returns>用相应区域性的资源进行格式化的字符串值；如果在资源集的任何文化背景下都找不到该资源，则为 null。</returns>
		public static string GetString(string name, KDConnectionInfo connInfo)
		{
			// connInfo must not be null; its CurrentCultureInfo picks the culture. A name missing
			// from every culture returns null.
			return m_RM.GetString(name, connInfo.CurrentCultureInfo);
		}

		//InfoConfirmDelete
        /// <summary>
        /// 对话框信息
        /// </summary>
        public static readonly string	InfoConfirmDelete	= "InfoConfirmDelete";

        #region "ResourceLib"
        /// <summary>
        /// VALDEZADomain_Name
        /// </summary>
        public static string VALDEZADomain_Name = "VALDEZADomain_Name";

        /// <summary>
        /// VALDEZADomain_Alias
        /// </summary>
        public static string VALDEZADomain_Alias = "VALDEZADomain_Alias";

        /// <summary>
        /// VALDEZADomain_Description
        /// </summary>
        public static string VALDEZADomain_Description = "VALDEZADomain_Description";

        /// <summary>
        /// VALDEZAObject_BusinessObject
        /// </summary>
        public static string VALDEZAObject_BusinessObject = "VALDEZAObject_BusinessObject";

        /// <summary>
        /// VALDEZAObject_Table
        /// </summary>
        public static string VALDEZAObject_Table = "VALDEZAObject_Table";

        /// <summary>
        /// VALDEZAObject_KDAssembly
        /// </summary>
        public static string VALDEZAObject_KDAssembly = "VALDEZAObject_KDAssembly";

        /// <summary>
        /// VALDEZAObject_Function
        /// </summary>
        public static string VALDEZAObject_Function = "VALDEZAObject_Function";

        /// <summary>
        /// VALDEZAObject_EnumType
        /// </summary>
        public static string VALDEZAObject_EnumType = "VALDEZAObject_EnumType";

        /// <summary>
        /// VALDEZAObject_Language
        /// </summary>
        public static string VALDEZAObject_Language = "VALDEZAObject_Language";

        /// <summary>
        /// VALDEZAObject_Package
        /// </summary>
        public static string VALDEZAObject_Package = "VALDEZAObject_Package";

        /// <summary>
        /// VALDEZAObject_Path
        /// </summary>
        public static string VALDEZAObject_Path = "VALDEZAObject_Path";

        /// <summary>
        /// VALDEZAObject_Component
        /// </summary>
        public static string VALDEZAObject_Component = "VALDEZAObject_Component";

        /// <summary>
        /// VALDEZAObject_Column
        /// </summary>
        public static string VALDEZAObject_Column = "VALDEZAObject_Column";

        /// <summary>
        /// VALDEZAObject_Field
        /// </summary>
        public static string VALDEZAObject_Field = "VALDEZAObject_Field";

        /// <summary>
        /// VALDEZAObject_Parameter
        /// </summary>
        public static string VALDEZAObject_Parameter = "VALDEZAObject_Parameter";

        /// <summary>
        /// VALDEZAObject_BillType
        /// </summary>
        public static string VALDEZAObject_BillType = "VALDEZAObject_BillType";

        /// <summary>
        /// VALDEZALanguage_IsDefault
        /// </summary>
        public static string VALDEZALanguage_IsDefault = "VALDEZALanguage_IsDefault";

        /// <summary>
        /// VALDEZABusinessObject_TypeName
        /// </summary>
        public static string VALDEZABusinessObject_TypeName = "VALDEZABusinessObject_TypeName";

        /// <summary>
        /// VALDEZABusinessObject_CollectionTypeName
        /// </summary>
        public static string VALDEZABusinessObject_CollectionTypeName = "VALDEZABusinessObject_CollectionTypeName";

        /// <summary>
        /// OCMKDAssembly_DllName
        /// </summary>
        public static string OCMKDAssembly_DllName = "OCMKDAssembly_DllName";

        /// <summary>
        /// VALDEZAField_bool_true
        /// </summary>
        public static string VALDEZAField_bool_true = "VALDEZAField_bool_true";

        /// <summary>
        /// VALDEZAField_bool_false
        /// </summary>
        public static string VALDEZAField_bool_false = "VALDEZAField_bool_false";
        /// <summary>
        /// VALDEZAListTitle_Name
        /// </summary>
        public static string VALDEZAListTitle_Name = "VALDEZAListTitle_Name";

        /// <summary>
        /// VALDEZAListTitle_Alias
        /// </summary>
        public static string VALDEZAListTitle_Alias = "VALDEZAListTitle_Alias";

        /// <summary>
        /// VALDEZAListTitle_DataType
        /// </summary>
        public static string VALDEZAListTitle_DataType = "VALDEZAListTitle_DataType";

        /// <summary>
        /// VALDEZAListTitle_IsLinkField
        /// </summary>
        public static string VALDEZAListTitle_IsLinkField = "VALDEZAListTitle_IsLinkField";

        /// <summary>
        /// VALDEZAListTitle_RefColumn
        /// </summary>
        public static string VALDEZAListTitle_RefColumn = "VALDEZAListTitle_RefColumn";

        /// <summary>
        /// VALDEZAListTitle_LinkType
        /// </summary>
        public static string VALDEZAListTitle_LinkType = "VALDEZAListTitle_LinkType";

        /// <summary>
        /// VALDEZAListTitle_Sequence
        /// </summary>
        public static string VALDEZAListTitle_Sequence = "VALDEZAListTitle_Sequence";
        /// <summary>
        /// VALDEZAListTitle_ReturnDataType
        /// </summary>
        public static string VALDEZAListTitle_ReturnDataType = "VALDEZAListTitle_ReturnDataType";
        /// <summary>
        /// VALDEZAListTitle_ParameterType
        /// </summary>
        public static string VALDEZAListTitle_ParameterType = "VALDEZAListTitle_ParameterType";

        /// <summary>
        /// VALDEZAListTitle_ParameterMode
        /// </summary>
        public static string VALDEZAListTitle_ParameterMode = "VALDEZAListTitle_ParameterMode";

        /// <summary>
        /// VALDEZAListTitle_MultiLanguage
        /// </summary>
        public static string VALDEZAListTitle_MultiLanguage = "VALDEZAListTitle_MultiLanguage";
        
        /// <summary>
        /// VALDEZAListTitle_PrimaryKey
        /// </summary>
        public static string VALDEZAListTitle_PrimaryKey = "VALDEZAListTitle_PrimaryKey";

        /// <summary>
        /// VALDEZAListTitle_Length
        /// </summary>
        public static string VALDEZAListTitle_Length = "VALDEZAListTitle_Length";

        /// <summary>
        /// VALDEZAListTitle_Precision
        /// </summary>
        public static string VALDEZAListTitle_Precision = "VALDEZAListTitle_Precision";

        /// <summary>
        /// VALDEZAListTitle_Scale
        /// </summary>
        public static string VALDEZAListTitle_Scale = "VALDEZAListTitle_Scale";

        /// <summary>
        /// VALDEZAListTitle_AllowNull
        /// </summary>
        public static string VALDEZAListTitle_AllowNull = "VALDEZAListTitle_AllowNull";

        /// <summary>
        /// VALDEZAListTitle_UniqueIndex
        /// </summary>
        public static string VALDEZAListTitle_UniqueIndex = "VALDEZAListTitle_UniqueIndex";
        /// <summary>
        /// VALDEZAListTitle_FKTable
        /// </summary>
        public static string VALDEZAListTitle_FKTable = "VALDEZAListTitle_FKTable";

        /// <summary>
        /// VALDEZAListTitle_Column
        /// </summary>
        public static string VALDEZAListTitle_Column = "VALDEZAListTitle_Column";

        /// <summary>
        /// VALDEZAListTitle_Descending
        /// </summary>
        public static string VALDEZAListTitle_Descending = "VALDEZAListTitle_Descending";

        /// <summary>
        /// VALDEZAListTitle_FKColumn
        /// </summary>
        public static string VALDEZAListTitle_FKColumn = "VALDEZAListTitle_FKColumn";

        /// <summary>
        /// VALDEZAListTitle_PKColumn
        /// </summary>
        public static string VALDEZAListTitle_PKColumn = "VALDEZAListTitle_PKColumn";
        /// <summary>
        /// VALDEZAListTitle_EnumValue
        /// </summary>
        public static string VALDEZAListTitle_EnumValue = "VALDEZAListTitle_EnumValue";
        /// <summary>
        /// VALDEZAListTitle_Method
        /// </summary>
        public static string VALDEZAListTitle_Method = "VALDEZAListTitle_Method";

        /// <summary>
        /// VALDEZAListTitle_TargetURL
        /// </summary>
        public static string VALDEZAListTitle_TargetURL = "VALDEZAListTitle_TargetURL";

		//MissingObject
		/// <summary>
		/// Res
		/// </summary>
        public static readonly string	MissingObject	= "MissingObject";
		//HasCached
		/// <summary>
		/// Res
		/// </summary>
        public static readonly string	HasCached	= "HasCached";
		//MissingObjectType
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	MissingObjectType	= "MissingObjectType";
		//MissingCollectionType
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	MissingCollectionType	= "MissingCollectionType";
		//DataPackageHasAttached
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	DataPackageHasAttached	= "DataPackageHasAttached";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	DataPackageConvertError	= "DataPackageConvertError";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	DataPackageCollectionHasAttached	= "DataPackageCollectionHasAttached";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	DataPackageCollectionConvertError	= "DataPackageCollectionConvertError";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	InvalidDefaultValue	= "InvalidDefaultValue";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	MissingKeyField	= "MissingKeyField";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	TooManyKeyField	= "TooManyKeyField";

		//MissingProperty
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	MissingProperty	= "MissingProperty";
		//MissingRecord
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	MissingRecord	= "MissingRecord";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	TooManyRecord	= "TooManyRecord";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	InvalidParamValue	= "InvalidParamValue";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	MissingPKData	= "MissingPKData";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	Err_Create	= "Err_Create";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	Err_Update	= "Err_Update";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	Err_Delete	= "Err_Delete";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string	MissingName	= "MissingName";
		/// <summary>
		/// Res
		/// </summary>
		public static readonly string MissingColumn = "MissingColumn";
        /// <summary>
        /// UpperIndexLessThanLower
        /// </summary>
        public static readonly string   UpperIndexLessThanLower  = "UpperIndexLessThanLower";	

        /// <summary>
        /// InfoPrompt
        /// </summary>
        public static readonly string InfoPrompt = "InfoPrompt";
        #endregion
    }
}
