/*
 * Opens a modal form that carries out a data exchange against the source connection, then reports
 * whether it finished as a single log entry. The form's State, read after the form closes, decides
 * between a result entry and an error entry.
 */
using System;
using Kingdee.BOS.SystemFramework;
using Kingdee.VALDEZA.Solution;
using System.Windows.Forms;
using K3SolutionExtention;
using System.Data.SqlClient;

public class BaseDataComm
{
    private KDConnectionInfo N_KdConFrom = null;


    public LogInfoCollection CheckPaComm(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;

        FrmPaComm frmBd = new FrmPaComm();
        frmBd.KDConect = N_KdConFrom;
        LogInfo li = new LogInfo();
        Boolean isCompleted;
        LogInfoCollection lic = new LogInfoCollection();
        // ShowDialog blocks until the form closes, so State reflects the finished run.
        frmBd.ShowDialog();
        isCompleted = frmBd.State;
        li.TableName = "工资项目数据交互";
        if (isCompleted)
        {
            li.Description = "工资项目交互完成！";
            li.Type = LogType.Result;
        }
        else
        {
            li.Description = "工资项目交互未完成！";
            li.Type = LogType.Error;
            li.FailStatus = OnFailStauts.Break;
        }
        lic.Add(li);
        return lic;
    }

}
