/*
 * Reports inventory items that carry an opening balance: KIS_ICBal rows with FStockID 0 dated
 * before the start period stored in KIS_GLPref, joined to KIS_ICItem for name and unit. Found rows
 * are exported and summarised in one LogInfo marked Information and Continue. Exceptions become
 * one Exception entry.
 */
using System;
using System.Data;
using Kingdee.VALDEZA.Solution;

public class SCMDataCheckItemStartBal
{
    #region 存货资料初始余额检查
    /// <summary>
    /// 存货资料初始余额的检查
    /// </summary>
    /// <returns> 存货资料初始余额的检查日志集合</returns>
    public LogInfoCollection CheckItemStartBal(string srcdb, string destdb, string LogFile)
    {
        string strSql = "";
        string strLogFile = "供应链数据检查.存货初始余额";
        LogInfoCollection log = new LogInfoCollection();
        LogInfo Loginfo = new LogInfo();
        try
        {
            Loginfo.TableName = "存货资料初始余额的检查...";

            // The subquery must yield a single FStartPeriod value for the comparison. The inner
            // join drops balance rows whose FItemID has no KIS_ICItem row. Example: with
            // FStartPeriod 3, balances for periods 1 and 2 are listed and period 3 is not.
            strSql = "select a.FItemID as 存货资料代码,b.FItemName as 存货资料名称,b.FUnit as 基本单位,a.FEndQty as 数量,a.FEndBal as 金额 from KIS_ICBal a inner join KIS_ICItem b on a.FItemID=b.FItemID where a.FPeriod<(select FStartPeriod from KIS_GLPref) and a.FStockID=0 order by a.FItemID";
            DataTable dt = OperateData.GetDataTable(destdb,strSql);
            if (dt.Rows.Count > 0)
            {
                Loginfo.Description = "存货资料初始余额的检查完成,"  + "存货资料初始余额表中共" + dt.Rows.Count.ToString() + "条数据," + "见文件:" + LogFile;
                Loginfo.LogFile = strLogFile;
                LogExcel.ExportExcel(LogFile, strLogFile, dt);
            }
            else
            {
                Loginfo.Description = "存货资料初始余额的检查完成." + "存货资料初始余额表中无数据!";
            }

            Loginfo.Type = LogType.Information;
            Loginfo.FailStatus=OnFailStauts.Continue;
            log.Add(Loginfo);

            return log;
        }
        catch (Exception ex)
        {
            Loginfo.Type = LogType.Exception;
            Loginfo.Description = "存货资料初始余额的检查出现异常错误:" + ex.Message.ToString();
            log.Add(Loginfo);
            return log;
        }        
    }
    #endregion
}
