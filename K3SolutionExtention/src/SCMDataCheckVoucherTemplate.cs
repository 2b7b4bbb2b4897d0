/*
 * Lists every KIS_ICVchTemp row by number and name and exports them when any exist. The
 * description states that this data is not carried over. Both outcomes give one LogInfo with Type
 * Information and FailStatus Continue, so finding templates is informational only. A thrown
 * exception yields an Exception entry instead.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

public class SCMDataCheckVoucherTemplate
{
    #region 凭证模板
    /// <summary>
    /// 凭证模板
    /// </summary>
    /// <returns> 凭证模板集合</returns>
    public LogInfoCollection CheckVoucherTemplate(string srcdb, string destdb, string LogFile)
    {
        string strSql = "";
        string strLogFile = "供应链数据检查.凭证模板";
        LogInfoCollection log = new LogInfoCollection();
        LogInfo Loginfo = new LogInfo();

        try
        {
            Loginfo.TableName = "检查KIS7.5业务版的凭证模板...";
            // There is no WHERE or ORDER BY, so every template row is returned in whatever order
            // the database yields.
            strSql = "select FNumber as 凭证模板编号,FName as 凭证模板名称 from KIS_ICVchTemp";
             
            DataTable dt = OperateData.GetDataTable(destdb, strSql);
            if (dt.Rows.Count > 0)
            {
                // The count in the message is the number of templates, because each KIS_ICVchTemp
                // row becomes one table row.
                Loginfo.Description = "检查KIS业务版的凭证模板完成(由于KIS和K3凭证模板的差异,该数据不升级)." 
                                    + "共" + dt.Rows.Count.ToString() + "条数据," + "见文件:" + LogFile;
                Loginfo.LogFile = strLogFile;
                LogExcel.ExportExcel(LogFile, strLogFile, dt);
            }
            else
            {
                Loginfo.Description = "检查KIS业务版的凭证模板完成." + " 不存在凭证模板数据!";
            }

            Loginfo.Type = LogType.Information;
            Loginfo.FailStatus = OnFailStauts.Continue;
            log.Add(Loginfo);

            return log;
        }
        catch (Exception ex)
        {
            Loginfo.Type = LogType.Exception;
            Loginfo.Description = "检查KIS7.5业务版的凭证模板出现异常错误:" + ex.Message.ToString();
            log.Add(Loginfo);
            return log;
        }
    }
    #endregion 
}
