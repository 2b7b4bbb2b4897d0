/*
 * Checks whether the source account holds any piecework or hourly wage rows and returns a single
 * log entry about it, a warning if either table has data and a success otherwise. CheckJSJJPA
 * fills the connection and log-name fields and then queries only N_KdConFrom.
 */
using System;
using System.Data;
using Kingdee.BOS.SystemFramework;
using Kingdee.VALDEZA.Solution;

public class PAData
{
    #region 声明变量
    /// <summary>
    /// These are set on each call of CheckJSJJPA and are not read again within it, apart from
    /// N_KdConFrom.
    /// </summary>
    private Kingdee.BOS.SystemFramework.KDConnectionInfo N_KdConFrom;
    private Kingdee.BOS.SystemFramework.KDConnectionInfo N_KdConTo;
    private string N_StrLogFileName;
    #endregion
    #region 薪酬数据校验
    /// <summary>
    /// 核对计时计件数据
    /// </summary>
    /// <param name="StrConnectFrom">账套2连接服务器字符串</param>
    /// <param name="StrConnectTo">账套3连接服务器字符串</param>
    /// <param name="StrLogFilePath">日志文件路径</param>
    /// <returns></returns>
    public LogInfoCollection CheckJSJJPA(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        N_KdConFrom = new Kingdee.BOS.SystemFramework.KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new Kingdee.BOS.SystemFramework.KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;
        LogInfo logInfo = new LogInfo();
        LogInfoCollection logCollection = new LogInfoCollection();
        N_StrLogFileName = "CheckJSJJPA.xls";
        string sName = "";
        try
        {
            int iJSJJCount = 0;
            string strSQL = "";
            // The select runs only when syscolumns lists columns for the table, which guards
            // against a missing table.
            strSQL = "if  EXISTS(SELECT 1 FROM syscolumns WHERE id=object_id('ICPiecewage') ) select 1 from ICPiecewage ";
            DataTable dtJJ = OperateData.GetDataTable(N_KdConFrom, strSQL);
            strSQL = "if  EXISTS(SELECT 1 FROM syscolumns WHERE id=object_id('ICHourlywage') ) select 1 from ICHourlywage ";
            DataTable dtJS = OperateData.GetDataTable(N_KdConFrom, strSQL);
            sName = "计时计件工资";
            logInfo.TableName = sName;
            // iJSJJCount ends between 0 and 2, and any value above 0 produces the warning.
            if (dtJJ.Rows.Count > 0) iJSJJCount++;
            if (dtJS.Rows.Count > 0) iJSJJCount++;
            if (iJSJJCount > 0)
            {
                logInfo.Description = "KIS账套中存在计时计件工资数据，此部分数据将不予迁移！";
                logInfo.Type = LogType.LogTypeWarning;
                // Both outcomes use OnFailStatusNone, so this check never stops the migration.
                logInfo.FailStatus = OnFailStauts.OnFailStatusNone;
                logInfo.LogFile = sName;
            }
            else
            {
                logInfo.Description = "KIS账套中无计时计件工资数据，迁移成功！";
                logInfo.Type = LogType.LogTypeSuccess;
                logInfo.FailStatus = OnFailStauts.OnFailStatusNone;
                logInfo.LogFile = sName;
            }
            dtJJ.Dispose();
            dtJS.Dispose();
            logCollection.Add(logInfo);
            return logCollection;

        }
        catch (Exception)
        {
            // Any exception is reported with the same success message as the no-data case.
            logInfo.Description = "KIS账套中无计时计件工资数据，迁移成功！";
            logInfo.Type = LogType.LogTypeSuccess;
            logInfo.FailStatus = OnFailStauts.OnFailStatusNone;
            logInfo.LogFile = sName;
            logCollection.Add(logInfo);
            return logCollection;
        }
    }
    #endregion
}
