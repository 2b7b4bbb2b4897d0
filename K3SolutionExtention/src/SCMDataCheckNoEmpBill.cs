/*
 * Lists documents from the three business-edition tables whose FEmpID is null or empty, labelled
 * by type and number. When any are found the list is exported and FailStatus is set to Ignore. A
 * clean result gets Continue instead. Either way one LogInfo is returned, or one Exception entry
 * if the query or the export throws.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

public class SCMDataCheckNoEmpBill
{
    #region 无业务员的单据
    /// <summary>
    /// 无业务员的单据
    /// </summary>
    /// <returns> 无业务员的单据集合</returns>
    public LogInfoCollection CheckNoEmpBill(string srcdb, string destdb, string LogFile)
    {
        string strSql = "";
        string strLogFile = "供应链数据检查无业务员单据";
        LogInfoCollection log = new LogInfoCollection();
        LogInfo Loginfo = new LogInfo();

        try
        {
            Loginfo.TableName = "检查KIS7.5业务版无业务员的单据...";
            // Each select treats both a null and an empty FEmpID as missing. The KIS_ICVch select
            // names its number column 单据号, but UNION takes column names from the first select, so
            // ORDER BY 单据编号 still sorts all rows.
            strSql = " Select case FType when 10 then '购货单' when 10010 then '退购单' end  as 单据类型,FBillID as 单据编号"
                    + " from KIS_ICBill Where (FEmpID is Null or FEmpID='') "
                    + " Union"
                    + " Select case FType when -10 then '销售单' when -10010 then '退销单' end  as 单据类型,FInvoiceID as 单据编号"
                    + " from KIS_ICInvoice Where (FEmpID is Null or FEmpID='') "
                    + " Union"
                    + " Select case FType when 10 then '外购收货单' when 10000 then '外购退货单' when 30 then '自制收货单'"
                    + " when 40 then '盘盈单'when 1000 then '其它收货单' when -10 then '销售发货单'"
                    + " when -10000 then '销售退回单' when -30 then '生产领料单' when -10030 then '生产退料单'"
                    + " when -40 then '盘亏单' when -1000 then '其它发货单'"
                    + "\twhen 0 then '调拨单'"
                    + " end  as 单据类型,FNum as 单据号"
                    + " from KIS_ICVch Where (FEmpID is Null or FEmpID='') "
                    + " order by 单据类型,单据编号";

            DataTable dt = OperateData.GetDataTable(destdb, strSql);
            if (dt.Rows.Count > 0)
            {
                Loginfo.Description = "检查KIS业务版无业务员的单据完成."
                                    + "检测到存在无业务员单据,需手动指定,否则将中止升级程序,"
                                    + "共" + dt.Rows.Count.ToString() + "条数据,见文件:" + LogFile;

                // Type stays Information even when problem documents exist. The FailStatus Ignore
                // set below is what distinguishes this outcome from the clean one.
                Loginfo.Type = LogType.Information;
                Loginfo.LogFile = strLogFile;
                Loginfo.FailStatus = OnFailStauts.Ignore;

                LogExcel.ExportExcel(LogFile, strLogFile, dt);
            }
            else
            {
                Loginfo.Description = "检查KIS业务版无业务员的单据完成." + "不存在无业务员单据!";
                Loginfo.Type = LogType.Information;
                Loginfo.FailStatus = OnFailStauts.Continue;
            }


            log.Add(Loginfo);

            return log;
        }
        catch (Exception ex)
        {
            Loginfo.Type = LogType.Exception;
            Loginfo.Description = "检查KIS7.5业务版无业务员的单据出现异常错误:" + ex.Message.ToString();
            log.Add(Loginfo);
            return log;
        }
    }
    #endregion 
}
