/*
 * Opens the currency form modally against the source database and turns its outcome into a single
 * log entry. CheckCurrencyComm hands the source connection to frmCurrency before ShowDialog and
 * reads State only after the dialog closes. True gives a 完成 entry; false gives a 错误 entry with
 * fail status 停止.
 */
using System;
using Kingdee.VALDEZA.Solution;
using Kingdee.BOS.SystemFramework;
using KISV10Extention;

public class BaseDataComm
{
    private KDConnectionInfo N_KdConFrom;
    public LogInfoCollection CheckCurrencyComm(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;

        frmCurrency tCurrency = new frmCurrency();
        tCurrency.KDConect = N_KdConFrom;

        LogInfo logInfo = new LogInfo();
        bool blstate;
        LogInfoCollection logInfoList = new LogInfoCollection();

        tCurrency.ShowDialog();
        blstate = tCurrency.State;
        logInfo.TableName = "币别基础资料数据交互";
        
        if (blstate == true)
        {
            logInfo.Description = "币别基础资料交互完成！";
            logInfo.Type = LogType.完成;
        }
        else
        {
            logInfo.Description = "币别基础资料交互未完成！";
            logInfo.Type = LogType.错误;
            logInfo.FailStatus = OnFailStauts.停止;
        }
        logInfoList.Add(logInfo);
        return logInfoList;
    }
}
