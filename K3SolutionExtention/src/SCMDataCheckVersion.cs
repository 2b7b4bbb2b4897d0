/*
 * Decides whether the data set may be processed by reading FProgramVersion from KIS_GLPref. Only
 * the value "31" in the first row and column gives Information with Continue. Any other value, or
 * no row at all, gives Exception with Break, and a query failure gives an Exception entry from the
 * catch.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

public class SCMDataCheckVersion
{
    #region 账套版本的检查
    /// <summary>
    /// 账套版本的检查
    /// </summary>    
    /// <returns> 检查日志集合</returns>
    public LogInfoCollection CheckVersion(string srcdb, string destdb, string LogFile)
    {
        string strSql = "";
        LogInfoCollection log = new LogInfoCollection();
        LogInfo Loginfo = new LogInfo();

        try
        {
            Loginfo.TableName = "账套版本的检查...";
            strSql = "select FProgramVersion from KIS_GLPref";
            DataTable dt = OperateData.GetDataTable(destdb, strSql);
            if (dt.Rows.Count > 0)
            {
                // Only the first row is read, so any further KIS_GLPref rows are ignored. ToString
                // lets a numeric or a text column be compared against the text "31".
                if (dt.Rows[0][0].ToString() == "31")
                {
                    Loginfo.Description = "账套是业务版,可继续升级!";
                    Loginfo.Type = LogType.Information;
                    Loginfo.FailStatus = OnFailStauts.Continue;
                }
                else
                {
                    Loginfo.Description = "账套不是业务版,不支持升级!";
                    Loginfo.Type = LogType.Exception;
                    Loginfo.FailStatus = OnFailStauts.Break;
                }
            }
            else
            {
                // An empty KIS_GLPref is treated like a wrong version: Exception with Break.
                Loginfo.Description = "账套信息不完整,请修复后再处理升级!";
                Loginfo.Type = LogType.Exception;
                Loginfo.FailStatus = OnFailStauts.Break;
            }

            log.Add(Loginfo);
            return log;
        }
        catch (Exception ex)
        {
            Loginfo.Type = LogType.Exception;
            Loginfo.Description = "账套版本的检查出现异常错误:" + ex.Message.ToString();
            log.Add(Loginfo);
            return log;
        }
    }
    #endregion
}
