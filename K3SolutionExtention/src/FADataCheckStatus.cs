/*
 * Reports the asset usage states as four literal rows built in SQL, exports them with LogExcel to
 * logFile and returns one log entry with the count. No table is read; the source connection only
 * runs the query, which sits outside the try block.
 */
using System;
using Kingdee.VALDEZA.Solution;
using System.Data;
using System.Data.SqlClient;

public class FADataCheckStatus
{

    public LogInfoCollection CheckStatus(string srcdb, string destdb, string logFile)
    {
        string sql = "";
        string FileName = "固定资产使用状态";
        LogInfoCollection lic = new LogInfoCollection();
        LogInfo li = new LogInfo();
        // The four UNION ALL constants give exactly four rows, so the description reports 4.
        sql = "select '使用中' 使用状态 union all select '未使用' 使用状态 union all select '不需用' 使用状态 union all select '经营性租出' 使用状态 ";
        DataTable lstData;
        lstData = OperateData.GetDataTable(srcdb, sql);
        try
        {
            #region 使用状态的检查

            li.TableName = "使用状态的检查...";


            if (lstData.Rows.Count > 0)
            {
                li.Description = "使用状态的检查完成,使用状态表中共" + lstData.Rows.Count + "条数据,见文件:" + logFile;
                // LogFile carries the name passed to the export.
                li.LogFile = FileName;
                LogExcel.ExportExcel(logFile, FileName, lstData);
            }
            else
            {
                li.Description = "使用状态的检查完成.表中无数据!";
            }

            li.Type = LogType.Result;
            li.FailStatus = OnFailStauts.Continue;
            lic.Add(li);
            #endregion

            return lic;
        }
        catch (Exception ex)
        {
            li.Type = LogType.Error;
            li.Description = "使用状态的检查出现异常错误:" + ex.Message;
            lic.Add(li);
            return lic;
        }
        finally
        {

        }
    }

}
