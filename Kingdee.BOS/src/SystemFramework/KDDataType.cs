/*
 * Lists twelve field data types; values follow declaration order, String being 0 and DateTime 11.
 */
namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// 字段数据类型
    /// </summary>
    public enum KDDataType
    {
        String,
        WChar,
        VarChar,
        WString,
        LongVarChar,
        LongVarWChar,
        Binary,
        VarBinary,
        LongVarBinary,
        Integer,
        Real,
        DateTime
    }
}
