/*
 * Reports the depreciation methods as five literal rows built in SQL rather than read from a
 * table, exports them to logFile and returns one log entry. The query runs outside the try block,
 * so the catch covers only the export and the building of the entry.
 */
using System;
using Kingdee.VALDEZA.Solution;
using System.Data;
using System.Data.SqlClient;

public class FADataCheckDeprMethod
{

    public LogInfoCollection CheckDeprMethod(string srcdb, string destdb, string logFile)
    {
        string sql = "";
        string FileName = "固定资产折旧方法";
        LogInfoCollection lic = new LogInfoCollection();
        LogInfo li = new LogInfo();
        // The UNION ALL of constants yields exactly five rows, so the description reports 5.
        sql = "select '不计提折旧' 折旧方法 union all Select '平均年限法' 折旧方法 union all select '工作量法' 折旧方法 union all select '双倍余额递减法' 折旧方法 union all select '年数总和法' 折旧方法 ";
        DataTable lstData;
        lstData = OperateData.GetDataTable(srcdb, sql);
        try
        {
            #region 折旧方法的检查

            li.TableName = "折旧方法的检查...";


            if (lstData.Rows.Count > 0)
            {
                li.Description = "折旧方法的检查完成,折旧方法表中共" + lstData.Rows.Count + "条数据,见文件:" + logFile;
                // LogFile matches the name passed to the export.
                li.LogFile = FileName;
                LogExcel.ExportExcel(logFile, FileName, lstData);
            }
            else
            {
                li.Description = "折旧方法的检查完成.表中无数据!";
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
            li.Description = "折旧方法的检查出现异常错误:" + ex.Message;
            lic.Add(li);
            return lic;
        }
        finally
        {

        }
    }

}
