/*
 * Lists the names of all asset change modes from the source database, exports them with LogExcel
 * to logFile and returns one log entry giving how many were found. Any exception, including one
 * from the query, becomes an error entry that carries its message.
 */
using System;
using Kingdee.VALDEZA.Solution;
using System.Data;
using System.Data.SqlClient;

public class FADataCheckAlterMode
{

    public LogInfoCollection CheckAlterMode(string srcdb, string destdb, string logFile)
    {
        string sql = "";
        string FileName = "固定资产变动方式";
        LogInfoCollection lic = new LogInfoCollection();
        LogInfo li = new LogInfo();
        try
        {
            #region 变动方式的检查

            li.TableName = "变动方式的检查...";

            sql = "select FAlterName as '变动方式'  from KIS_FAAlter order by FAlterName";

            DataTable lstData;
            lstData = OperateData.GetDataTable(srcdb, sql);
            if (lstData.Rows.Count > 0)
            {
                li.Description = "变动方式的检查完成,变动方式表中共" + lstData.Rows.Count + "条数据,见文件:" + logFile;
                // LogFile gets the same name that is passed to the export, which links the entry
                // to the exported rows.
                li.LogFile = FileName;
                LogExcel.ExportExcel(logFile, FileName, lstData);
            }
            else
            {
                // When there are no rows, nothing is exported and LogFile stays unset.
                li.Description = "变动方式的检查完成.表中无数据!";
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
            li.Description = "变动方式的检查出现异常错误:" + ex.Message;
            lic.Add(li);
            return lic;
        }
        finally
        {

        }
    }

}
