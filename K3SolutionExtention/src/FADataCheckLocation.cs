/*
 * Collects the distinct storage locations recorded on asset cards, exports them with LogExcel to
 * logFile and returns one log entry with their count. The query runs before the try, so the catch
 * covers only the export and the building of the entry.
 */
using System;
using Kingdee.VALDEZA.Solution;
using System.Data;
using System.Data.SqlClient;

public class FADataCheckLocation
{

    public LogInfoCollection CheckLocation(string srcdb, string destdb, string logFile)
    {
        string sql = "";
        string FileName = "固定资产存放地点";
        LogInfoCollection lic = new LogInfoCollection();
        LogInfo li = new LogInfo();
        // FLocation<>'' drops empty text and, under SQL comparison rules, NULL as well; cards with
        // 'A', 'A', 'B' and '' yield two rows.
        sql = "select distinct FLocation 存放地点 from KIS_FACARD where FLocation<>'' Order by FLocation ";
        DataTable lstData;
        lstData = OperateData.GetDataTable(srcdb, sql);
        try
        {
            #region 存放地点的检查

            li.TableName = "存放地点的检查...";


            if (lstData.Rows.Count > 0)
            {
                li.Description = "存放地点的检查完成,存放地点表中共" + lstData.Rows.Count + "条数据,见文件:" + logFile;
                li.LogFile = FileName;
                LogExcel.ExportExcel(logFile, FileName, lstData);
            }
            else
            {
                li.Description = "存放地点的检查完成.表中无数据!";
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
            li.Description = "存放地点的检查出现异常错误:" + ex.Message;
            lic.Add(li);
            return lic;
        }
        finally
        {

        }
    }

}
