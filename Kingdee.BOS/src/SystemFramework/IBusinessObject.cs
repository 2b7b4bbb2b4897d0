using System;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// IBusinessObject
    /// </summary>
    public interface IBusinessObject
    {
		/// <summary>
		/// 名称
		/// </summary>
		string Name
		{
			get;
			set;
		}

		/// <summary>
		/// 关键字段集合
		/// </summary>
		IFieldCollection KeyFields
		{
			get;
		}

		/// <summary>
		/// 映射表对象
		/// </summary>
		ITable Table
		{
			get;
		}

		/// <summary>
		/// 类型名
		/// </summary>
		string TypeName
		{
			get;
			set;
		}

		/// <summary>
		/// 集合类型名
		/// </summary>
		string CollectionTypeName
		{
			get;
			set;
		}

		/// <summary>
		/// KD程序集对象
		/// </summary>
		IKDAssembly KDAssembly
		{
			get;
		}

		/// <summary>
		/// 字段集合
		/// </summary>
        IFieldCollection Fields
		{
			// Selector walks this collection to select all fields, and each field's Link decides
			// how its path is formed.
			get;
		}

		/// <summary>
		/// 方法集合
		/// </summary>
        IMethodCollection Methods
		{
			get;
		}

		/// <summary>
		/// 对象CLR类型.
        /// 说明:返回对象的运行CLR类型,性能差,仅供内部使用.
		/// </summary>
		Type ObjectType
		{
			// Resolving the runtime type is costly. Read it once and keep the result instead of
			// reading it repeatedly.
			get;
		}

		/// <summary>
		/// 集合CLR类型.
        /// 说明:返回集合的运行CLR类型,性能差,仅供内部使用
		/// </summary>
		Type CollectionType
		{
			get;
		}

		/// <summary>
		/// 支持的语言集合
		/// </summary>
		ILanguageCollection Languages
		{
			get;
		}

        /// <summary>
        /// 是否是系列化对象
        /// </summary>
        bool IsSequence
        {
            get;
        }

        /// <summary>
        /// 序列化字段,表示对象的成功失败
        /// </summary>
        IField SequenceField
        {
            get;
        }

    }
}
