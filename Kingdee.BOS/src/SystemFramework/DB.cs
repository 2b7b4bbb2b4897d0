/*
 * Lists database kinds; DB2 and IBMDB2 share one underlying value.
 */
namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DB
    {
        SQLServer,
        Oracle,
        IBMDB2,
        DB2 = IBMDB2,
        Sybase
    }
}
