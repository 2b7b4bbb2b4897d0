/*
 * Lists documents from the three business-edition tables whose FChecker is null or empty, with
 * type label and number. Found rows are exported and their count goes into the description.
 * FailStatus is set after the branch, so both outcomes share Continue. One LogInfo is returned on
 * each path, and an exception replaces Type and Description with the error.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

public class SCMDataCheckUnCheckBill
{
    #region 未审核单据
    /// <summary>
    /// 未审核单据
    /// </summary>
    /// <returns> 未审核单据集合</returns>
    public LogInfoCollection CheckUnCheckBill(string srcdb, string destdb, string LogFile)
    {
        string strSql = "";
        string strLogFile = "供应链数据检查.未审核单据";
        LogInfoCollection log = new LogInfoCollection();
        LogInfo Loginfo = new LogInfo();

        try
        {
            Loginfo.TableName = "检查KIS7.5业务版的未审核单据...";
            // Each WHERE is a single OR of two conditions, so the missing parentheses do not
            // change which rows match. UNION removes duplicate type-and-number pairs, and the sort
            // uses the first select's aliases, so the KIS_ICVch column named 单据号 is still sorted
            // as 单据编号.
            strSql = " Select case FType when 10 then '购货单' when 10010 then '退购单' end  as 单据类型,FBillID as 单据编号"
                    + " from KIS_ICBill Where FChecker is Null or FChecker=''"
                    + " Union"
                    + " Select case FType when -10 then '销售单' when -10010 then '退销单' end  as 单据类型,FInvoiceID as 单据编号"
                    + " from KIS_ICInvoice Where FChecker is Null or FChecker=''"
                    + " Union"
                    + " Select case FType when 10 then '外购收货单' when 10000 then '外购退货单' when 30 then '自制收货单'"
                    + " when 40 then '盘盈单'when 1000 then '其它收货单' when -10 then '销售发货单'"
                    + " when -10000 then '销售退回单' when -30 then '生产领料单' when -10030 then '生产退料单'"
                    + " when -40 then '盘亏单' when -1000 then '其它发货单'"
                    + "\twhen 0 then '调拨单'"
                    + " end  as 单据类型,FNum as 单据号"
                    + " from KIS_ICVch Where FChecker is Null or FChecker='' order by 单据类型,单据编号";

            DataTable dt = OperateData.GetDataTable(destdb, strSql);
            if (dt.Rows.Count > 0)
            {
                Loginfo.Description = "检查KIS7.5业务版的未审核单据完成."
                                    + "检测到存在未审核单据,系统在升级过程中将自动审核这些单据,"
                                    + "共" + dt.Rows.Count.ToString() + "条数据,见文件:" + LogFile;

                Loginfo.Type = LogType.Information;
                Loginfo.LogFile = strLogFile;

                LogExcel.ExportExcel(LogFile, strLogFile, dt);                
            }
            else
            {
                Loginfo.Description = "检查KIS7.5业务版的未审核单据完成." + "不存在未审核单据!";
                Loginfo.Type = LogType.Information;
            }
            // Set once after both branches, so the found and empty cases are both Continue. The
            // catch path does not reach this line.
            Loginfo.FailStatus = OnFailStauts.Continue;
            log.Add(Loginfo);

            return log;
        }
        catch (Exception ex)
        {
            Loginfo.Type = LogType.Exception;
            Loginfo.Description = "检查KIS7.5业务版的未审核单据出现异常错误:" + ex.Message.ToString();
            log.Add(Loginfo);
            return log;
        }
    }
    #endregion 
}
