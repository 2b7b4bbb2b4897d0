/*
 * Names four modification targets, numbered 0 to 3 by declaration order.
 */
namespace K3SolutionExtention
{
    /// <summary>
    /// 供应链数据修改类型：计量单位、业务员、销售收入科目、销售成本科目
    /// </summary>
    public enum ModifyDataType
    {
        DataUnit,
        DataEmp,
        DataAcctSale,
        DAtaAcctCost
    }
}
