/*
 * Reports item balances for the current period of the target database. Rows of KIS_ICBal with
 * FStockID 0, joined with KIS_ICItem names and units, are exported to an Excel log. The outcome is
 * returned as a single LogInfo in a new collection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Kingdee.VALDEZA.Solution;

public class SCMDataCheckItemCurrentBal
{
    /// <summary>
    /// Returns a Hit entry marked Ignore whether or not rows exist. On an exception the same entry
    /// is typed Error and carries the message instead.
    /// </summary>
    public LogInfoCollection CheckItemCurrentBal(string srcdb, string destdb, string LogFile) 
    {
        string sql = "";
        string FLogFileName = "供应链数据检查.存货当前余额";
        LogInfoCollection _logInfoCollection = new LogInfoCollection();
        LogInfo _logInfo = new LogInfo();
        try
        {
            _logInfo.TableName = "检查存货资料余额...";
            // The subquery takes FCurrPeriod from KIS_GLPref, so SQL Server raises an error if
            // that table holds more than one row.
            sql = "select a.FItemID as 存货资料代码,b.FItemName as 存货资料名称,b.FUnit as 基本单位,a.FEndQty as 数量,a.FEndBal as 金额 "
                + " from KIS_ICBal a inner join KIS_ICItem b on a.FItemID=b.FItemID "
                + " where a.FPeriod=(select FCurrPeriod from KIS_GLPref) and a.FStockID=0 order by a.FItemID";
            DataTable dt=OperateData.GetDataTable(destdb, sql); 
            if (dt.Rows.Count > 0)
            {
                _logInfo.Description = "检查存货资料余额完成.共" + dt.Rows.Count.ToString() + "条数据,见文件:" + LogFile;
                _logInfo.LogFile = FLogFileName;
                // Writes the rows to LogFile under FLogFileName, and LogInfo.LogFile records the
                // same name.
                LogExcel.ExportExcel(LogFile, FLogFileName, dt);
            }
            else
            { _logInfo.Description = "检查存货资料余额完成. 存货资料余额表中无数据!"; }
            _logInfo.Type = LogType.Hit;
            _logInfo.FailStatus = OnFailStauts.Ignore;
            _logInfoCollection.Add(_logInfo);
            return _logInfoCollection;
        }
        catch (Exception err)
        {
            _logInfo.Type = LogType.Error;
            _logInfo.Description = "检查存货资料余额出现异常错误:" + err.Message.ToString();
            _logInfoCollection.Add(_logInfo);
            return _logInfoCollection;
        }
    }

}
