/*
 * Counts, per document type, the business-edition documents that carry a voucher: KIS_ICBill and
 * KIS_ICInvoice rows with FNum>0, and KIS_ICVch rows with FVchNum>0. The grouped counts are summed
 * into iVoucherSum for the description, and the grouped table is exported. One LogInfo marked
 * Information and Continue is returned, or an Exception entry if anything throws.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

public class SCMDataCheckVoucher
{
    #region 凭证
    /// <summary>
    /// 凭证
    /// </summary>        
    /// <returns> 凭证检查集合</returns>
    public LogInfoCollection CheckVoucher(string srcdb, string destdb, string LogFile)
    {
        string strSql = "";
        int iVoucherSum = 0;
        string strLogFile = "供应链数据检查.凭证";
        LogInfoCollection log = new LogInfoCollection();
        LogInfo Loginfo = new LogInfo();

        try
        {
            Loginfo.TableName = "检查KIS7.5业务版的凭证...";
            // The inner UNION removes duplicate type-and-number rows before grouping, so each
            // document counts once. Example: two KIS_ICBill rows with FType 10 and FNum>0, plus
            // one KIS_ICVch row with FType 10000 and FVchNum>0, give the rows 购货单 2 and 外购退货单 1.
            strSql = "Select 单据类型,count(*) as 凭证数量 from ("
                    + " Select case FType when 10 then '购货单' when 10010 then '退购单' end  as 单据类型,FBillID as 单据编号"
                    + " from KIS_ICBill Where FNum>0"
                    + " Union"
                    + " Select case FType when -10 then '销售单' when -10010 then '退销单' end  as 单据类型,FInvoiceID as 单据编号"
                    + " from KIS_ICInvoice Where FNum>0"
                    + " Union"
                    + " Select case FType when 10 then '外购收货单' when 10000 then '外购退货单' when 30 then '自制收货单'"
                    + " when 40 then '盘盈单'when 1000 then '其它收货单' when -10 then '销售发货单'"
                    + " when -10000 then '销售退回单' when -30 then '生产领料单' when -10030 then '生产退料单'"
                    + " when -40 then '盘亏单' when -1000 then '其它发货单'"
                    + "\twhen 0 then '调拨单'"
                    + " end  as 单据类型,FNum as 单据号"
                    + " from KIS_ICVch Where FVchNum>0"
                    + " ) t group by 单据类型 order by 单据类型";
            
            DataTable dt = OperateData.GetDataTable(destdb, strSql);

            if (dt.Rows.Count > 0)
            {
                // Column 1 is 凭证数量; with the counts 2 and 1 above, iVoucherSum ends at 3.
                // int.Parse throws if a count's text does not fit an int, and that exception lands
                // in the catch.
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {                    
                     iVoucherSum += int.Parse(dt.Rows[i][1].ToString());                    
                }

                Loginfo.Description = "检查KIS业务版的凭证完成.共" + iVoucherSum + "条凭证";
                Loginfo.LogFile = strLogFile;
                LogExcel.ExportExcel(LogFile, strLogFile, dt);
            }
            else
            {
                Loginfo.Description = "检查KIS业务版的凭证完成." + "不存在凭证数据!";
            }

            Loginfo.Type = LogType.Information;
            Loginfo.FailStatus = OnFailStauts.Continue;
            log.Add(Loginfo);

            return log;
        }
        catch (Exception ex)
        {
            Loginfo.Type = LogType.Exception;
            Loginfo.Description = "检查KIS7.5业务版的凭证出现异常错误:" + ex.Message.ToString();
            log.Add(Loginfo);
            return log;
        }
    }
    #endregion 
}
