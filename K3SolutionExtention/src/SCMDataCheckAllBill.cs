/*
 * Lists every document in the three business-edition document tables (KIS_ICBill, KIS_ICInvoice,
 * KIS_ICVch) with its type label, period and number, querying destdb. When rows are found they are
 * exported through LogExcel.ExportExcel and summarised in one LogInfo; an empty result only
 * changes the description. The returned collection holds exactly one LogInfo on every path,
 * including when an exception is caught, so callers can always read its single entry.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

public class SCMDataCheckAllBill
{
    #region 业务版单据与K3.XP单据-列表式检查
    /// <summary>
    /// 业务版单据与K3.XP单据-列表式检查
    /// </summary>        
    /// <returns> 业务版单据与K3.XP单据-列表式检查集合</returns>
    public LogInfoCollection CheckAllBill(string srcdb, string destdb, string LogFile)
    {
        String strSql = "";
        // Name passed to ExportExcel and stored in LogFile, so the log entry points to the
        // exported data under this name.
        String strLogFile = "供应链数据检查.业务版单据";
        LogInfoCollection log = new LogInfoCollection();

        LogInfo Loginfo = new LogInfo();
        try
        {
            Loginfo.TableName = "检查KIS7.5业务版的单据...";
            // UNION merges the three selects and drops duplicate rows, and the result columns take
            // the aliases of the first select, which the final ORDER BY uses. An FType that no
            // CASE lists gives a null type label; for example, a KIS_ICBill row with FType 20 is
            // listed with an empty 单据类型.
            strSql = " Select CASE FType when 10 then '购货单' when 10010 then '退购单' End  as 单据类型"
                    + " ,FPeriod as 单据期间,FBillID as 单据编号"
                    + " from KIS_ICBill  "
                    + " Union "
                    + " Select CASE FType when -10 then '销售单' when -10010 then '退销单' End  as 单据类型"
                    + ",FPeriod as 单据期间,FInvoiceID as 单据编号"
                    + " from KIS_ICInvoice "
                    + " Union "
                    + " Select CASE FType when 10 then '外购收货单' when 10000 then '外购退货单' when 30 then '自制收货单' " 
                    + " \t\t               when 40 then '盘盈单'when 1000 then '其它收货单' when -10 then '销售发货单' "
                    + "\t\t               when -10000 then '销售退回单' when -30 then '生产领料单' when -10030 then '生产退料单'"
                    + "\t           \t\t   when -40 then '盘亏单' when -1000 then '其它发货单'"
                    + "\twhen 0 then '调拨单'"                                             
                    + "\t\t\t                      End  as 单据类型,FPeriod as 单据期间,FNum as 单据编号"
                    + " from KIS_ICVch  order by 单据类型,单据编号";
            DataTable dt = OperateData.GetDataTable(destdb, strSql);
            if (dt.Rows.Count > 0)
            {
                Loginfo.Description = "检查KIS7.5业务版的单据完成,其中工号字段作为纯文本自定义字段升级,"
                                   +  "共" + dt.Rows.Count.ToString() + "条数据," + "见文件:" + LogFile;
                Loginfo.LogFile = strLogFile;
                LogExcel.ExportExcel(LogFile, strLogFile, dt);
            }
            else
            {
                Loginfo.Description = "检查KIS7.5业务版的单据完成." + "业务版单据表中无数据!";
            }

            Loginfo.Type = LogType.Information;
            Loginfo.FailStatus=OnFailStauts.Continue;
            log.Add(Loginfo);
            return log;
        }
        catch (Exception ex)
        {
            Loginfo.Type = LogType.Exception;
            Loginfo.Description = "检查KIS7.5业务版的单据出现异常错误:" + ex.Message.ToString();
            log.Add(Loginfo);
            return log;
        }
    }
    #endregion
}
