/*
 * Lists inventory items whose FTrack is 5 in the target database, which the message text calls
 * 计划成本法 items. It exports them to the Excel log and returns one LogInfo describing the result.
 */
using System;
using System.Data;
using Kingdee.VALDEZA.Solution;

public class SCMDataCheckStockInfo
{
    /// <summary>
    /// Returns a Hit entry marked Ignore whether or not such items exist. An exception instead
    /// yields an Error entry carrying the message.
    /// </summary>
    public LogInfoCollection CheckStockInfo(string srcdb, string destdb, string LogFile)
    {
        string sql = "";
        string FLogFileName = "供应链数据检查.存货资料(计划成本法)";
        LogInfoCollection _logInfoCollection = new LogInfoCollection();
        LogInfo _logInfo = new LogInfo();
        try
        {
            _logInfo.TableName = "检查KIS7.5业务版的存货资料(计划成本法)...";
            sql = "select FItemID as 物料代码,FItemName as 物料名称 from KIS_ICItem "
                + " where FTrack=5 order by FItemID,FItemName";
            DataTable dt = OperateData.GetDataTable(destdb, sql);
            if (dt.Rows.Count > 0)
            {
                _logInfo.Description = "检查KIS业务版的存货资料完成. 存在“计划成本法”存货资料，该内容不参与KIS8.1的升级处理，直接参与K3的升级处理,共" 
                    + dt.Rows.Count.ToString() + "条数据,见文件:" + LogFile;
                _logInfo.LogFile = FLogFileName;
                // The rows go to LogFile under FLogFileName, the same name stored on the log
                // entry.
                LogExcel.ExportExcel(LogFile, FLogFileName, dt);
            }
            else
            { _logInfo.Description = "检查KIS业务版的存货资料完成.不存在“计划成本法”存货资料!"; }
            _logInfo.Type = LogType.Hit;
            _logInfo.FailStatus = OnFailStauts.Ignore;
            _logInfoCollection.Add(_logInfo);
            return _logInfoCollection;
        }
        catch (Exception err)
        {
            _logInfo.Type = LogType.Error;
            _logInfo.Description = "检查KIS业务版的存货资料出现异常错误:" + err.Message.ToString();
            _logInfoCollection.Add(_logInfo);
            return _logInfoCollection;
        }
    }

}
