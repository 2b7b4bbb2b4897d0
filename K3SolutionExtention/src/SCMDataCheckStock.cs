/*
 * Lists the names of all KIS_ICStock rows except FStockID 0, sorted by name, and exports them when
 * any exist. One LogInfo with Type Information and FailStatus Continue is returned whether or not
 * rows are found. Only a caught exception changes Type, to Exception.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

public class SCMDataCheckStock
{
    #region 存货地点的检查
    /// <summary>
    /// 存货地点的检查
    /// </summary>
    /// <returns> 存货地点的检查日志集合</returns>
    public LogInfoCollection CheckStock(string srcdb, string destdb, string LogFile)
    {
        string strSql = "";
        string strLogFile = "供应链数据检查.存货地点";
        LogInfoCollection log = new LogInfoCollection();
        LogInfo Loginfo = new LogInfo();        
        try
        {  
            Loginfo.TableName = "存货地点的检查...";

            // FStockID 0 is the value the opening-balance check selects with FStockID=0. Here it
            // is left out of the list.
            strSql = "select FStockName as 存货地点名称 from KIS_ICStock where FStockID<>0 order by FStockName";      
            DataTable dt = OperateData.GetDataTable(destdb, strSql);
            if (dt.Rows.Count > 0)
            {
                Loginfo.Description = "存货地点的检查完成," + "存货地点表中共" + dt.Rows.Count.ToString() + "条数据," + "见文件:" + LogFile;
                Loginfo.LogFile = strLogFile;
                LogExcel.ExportExcel(LogFile, strLogFile, dt);
            }
            else
            {
                Loginfo.Description = "存货地点的检查完成." + "存货地点表中无数据!";
            }

            Loginfo.Type = LogType.Information;
            Loginfo.FailStatus=OnFailStauts.Continue;
            log.Add(Loginfo);

            return log;
        }
        catch (Exception ex)
        {
            Loginfo.Type = LogType.Exception;
            Loginfo.Description = "存货地点的检查出现异常错误:" + ex.Message.ToString();
            log.Add(Loginfo);
            return log;
        }
    }
    #endregion
}
