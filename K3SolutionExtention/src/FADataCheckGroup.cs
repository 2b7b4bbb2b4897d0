/*
 * Reads all card category names from the source database in name order, exports them with LogExcel
 * to logFile and returns a single log entry with the row count. The query runs before the try, so
 * the catch covers only the export and the building of the entry.
 */
using System;
using Kingdee.VALDEZA.Solution;
using System.Data;
using System.Data.SqlClient;

public class FADataCheckGroup
{

    public LogInfoCollection CheckGroup(string srcdb, string destdb, string logFile)
    {
        string sql = "";
        string FileName = "固定资产卡片类别";
        LogInfoCollection lic = new LogInfoCollection();
        LogInfo li = new LogInfo();
        sql = "select FGroupName 卡片类别 from kis_FAGroup order by FGroupName";
        DataTable lstData;
        lstData = OperateData.GetDataTable(srcdb, sql);
        try
        {
            #region 卡片类别的检查

            li.TableName = "卡片类别的检查...";


            if (lstData.Rows.Count > 0)
            {
                li.Description = "卡片类别的检查完成,卡片类别表中共" + lstData.Rows.Count + "条数据,见文件:" + logFile;
                // LogFile is given the same name passed to the export, tying the entry to those
                // rows.
                li.LogFile = FileName;
                LogExcel.ExportExcel(logFile, FileName, lstData);
            }
            else
            {
                li.Description = "卡片类别的检查完成.表中无数据!";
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
            li.Description = "卡片类别的检查出现异常错误:" + ex.Message;
            lic.Add(li);
            return lic;
        }
        finally
        {

        }
    }

}
