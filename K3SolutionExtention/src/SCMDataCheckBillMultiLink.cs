/*
 * Finds purchase-return vouchers in KIS_ICVch (FType 10000) that are linked both to an earlier
 * receipt, through FOldPeriod and FOldNum, and to a return bill in KIS_ICBill, through FTransID.
 * Matches are exported and counted in one LogInfo whose FailStatus is Continue, so they are
 * reported but do not block. Any exception yields one Exception entry instead.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

public class SCMDataCheckBillMultiLink
{

    #region 检查业务版与退货有多种关联关系的单据
    /// <summary>
    /// 检查业务版与退货有多种关联关系的单据
    /// </summary>
    /// <returns> 检查业务版与退货有多种关联关系的单据集合</returns>
    public LogInfoCollection CheckBillMultiLink(string srcdb, string destdb ,string LogFile)
    {
        string strSql = "";
        string strLogFile = "供应链数据检查.多种关联关系单据";
        LogInfoCollection log = new LogInfoCollection();
        LogInfo Loginfo = new LogInfo();
        try
        {            
            Loginfo.TableName = "检查KIS7.5业务版多种关联关系的单据...";

            // The INNER JOIN keeps only vouchers whose FTransID names an existing KIS_ICBill row.
            // FOldPeriod>0 and FOldNum>0 require the older link to be filled as well, so a voucher
            // with only one of the two links is not listed.
            strSql=" SELECT a.FPeriod as 期间,a.FNum 单据号,a.FOldPeriod as 外购收货期间,a.FOldNum as 外购收货单据号,a.FTransID as 退购单据号 "
                    + " FROM KIS_ICVch a INNER JOIN KIS_ICBill b ON a.FTransID=b.FBillID"
                    + " WHERE  a.FType=10000 AND a.FTransID<>'' AND a.FOldPeriod>0 AND a.FOldNum>0 Order by 期间,单据号";
            DataTable dt = OperateData.GetDataTable(destdb, strSql);
            if (dt.Rows.Count > 0)
            {
                Loginfo.Description = "检查KIS业务版多种关联关系的单据完成."
                                   + " 存在多种关联关系的单据,程序升级将只保留与退购单的关联关系,"
                                   +"共" + dt.Rows.Count.ToString() 
                                   + "条数据,见文件:" + LogFile;
                Loginfo.LogFile = strLogFile;
                LogExcel.ExportExcel(LogFile, strLogFile, dt);                
            }
            else
            {
                Loginfo.Description = "检查KIS业务版多种关联关系的单据完成." + "不存在多种关联关系的单据!";
            }

            Loginfo.Type = LogType.Information;
            Loginfo.FailStatus = OnFailStauts.Continue;
            log.Add(Loginfo);
            return log;
        }
        catch (Exception ex)
        {
            Loginfo.Type = LogType.Exception;
            Loginfo.Description = "检查KIS7.5业务版多种关联关系的单据出现异常错误:" + ex.Message.ToString();
            log.Add(Loginfo);
            return log;
        }
    }
    #endregion
}
