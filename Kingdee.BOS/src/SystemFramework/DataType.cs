using System;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
	/// 操作符
    /// ASP.NET中使用的词汇
    /// (Equal、LessThan、LessThanOrEqual、GatherThan、GatherThanOrEqual、Like、
    /// NotEqual、Include)
    /// </summary>
    public enum CompareType
    {
        /// <summary>
        /// 等于
        /// </summary>
        Equal,
        /// <summary>
        /// 小于
        /// </summary>
        LessThan,
        /// <summary>
        /// 小于等于
        /// </summary>
        LessThanOrEqual,
        /// <summary>
        /// 大于
        /// </summary>
        GatherThan,

        /// <summary>
        /// 大于等于
        /// </summary>
        GatherThanOrEqual,
        /// <summary>
        /// Like
        /// </summary>
        Like,
        /// <summary>
        /// 不等于
        /// </summary>
        NotEqual,
        /// <summary>
        /// 包含
        /// </summary>
        Include
    }

    /// <summary>
    /// 数据类型定义(基础类型)
    /// </summary>
    public enum FieldDataType
    {
        /// <summary>
        /// String
        /// </summary>
        String = 0,
        /// <summary>
        /// Int32
        /// </summary>
        Int = 1,
        /// <summary>
        /// Int16
        /// </summary>
        Byte = 2,
        /// <summary>
        /// Decimal
        /// </summary>
        Decimal = 3,
        /// <summary>
        /// Double
        /// </summary>
        Double = 4,
        /// <summary>
        /// Byte[]
        /// </summary>
        Bytes = 5,
        /// <summary>
        /// Guid
        /// </summary>
        GUID = 6,
        /// <summary>
        /// DataEntityBase
        /// </summary>
        VALDEZAObject = 7,
        /// <summary>
        /// 枚举
        /// </summary>
        Enum = 8,
        /// <summary>
        /// 布尔
        /// </summary>
        Bool = 9,
        /// <summary>
        /// These values are numbered explicitly. New members should be appended so existing numbers
        /// keep their meaning.
        /// </summary>
        DateTime = 10,
        ObjectID = 11,
        VALDEZACollection = 12
    }
}
