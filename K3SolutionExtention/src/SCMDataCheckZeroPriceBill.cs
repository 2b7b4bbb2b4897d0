/*
 * Finds documents that have at least one entry line with a null or zero price. KIS_ICBillEntry and
 * KIS_ICInvoiceEntry are tested on FPrice and KIS_ICVchEntry on FUnitCost, and each is joined to
 * its header for the type label and number. Any match produces an Exception entry with FailStatus
 * Break, plus an export. No match gives Information with Continue.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

public class SCMDataCheckZeroPriceBill
{
    #region 0单价单据
    /// <summary>
    /// 0单价单据
    /// </summary>
    /// <returns> 0单价单据集合</returns>
    public LogInfoCollection CheckZeroPriceBill(string srcdb, string destdb, string LogFile)
    {
        string strSql = "";
        string strLogFile = "供应链数据检查.0单价单据";
        LogInfoCollection log = new LogInfoCollection();
        LogInfo Loginfo = new LogInfo();
        
        try
        {
            Loginfo.TableName = "检查KIS7.5业务版单价为0的单据...";
            // Entry lines are LEFT JOINed to their headers, so an entry line with no matching
            // header still appears, with a null type and number. UNION collapses repeated
            // type-and-number pairs, so a bill with three zero-price lines is listed once and
            // counted once in the description.
            strSql = " Select CASE b.FType when 10 then '购货单' when 10010 then '退购单' End  as 单据类型 ,b.FBillID as 单据编号"
                    + " from KIS_ICBillEntry a Left Join KIS_ICBill b on a.FBillID=b.FBillID"
                    + " Where a.FPrice is Null or a.FPrice=0"
                    + " Union"
                    + " Select CASE d.FType when -10 then '销售单' when -10010 then '退销单' End  as 单据类型,d.FInvoiceID as 单据编号"
                    + " from KIS_ICInvoiceEntry c Left Join KIS_ICInvoice d on c.FInvoiceID=d.FInvoiceID"
                    + " Where c.FPrice is Null or c.FPrice=0"
                    + " Union"
                    + " Select CASE f.FType when 10 then '外购收货单' when 10000 then '外购退货单' when 30 then '自制收货单' " 
                    + " \t\t              when 40 then '盘盈单'when 1000 then '其它收货单' when -10 then '销售发货单' "
                    + "\t\t              when -10000 then '销售退回单' when -30 then '生产领料单' when -10030 then '生产退料单'"
                    + "\t           \t\t  when -40 then '盘亏单' when -1000 then '其它发货单'"
                    + "\twhen 0 then '调拨单'"                                             
                    + "\t\t\t                     End  as 单据类型,f.FNum as 单据编号"
                    + " from KIS_ICVchEntry e Left Join KIS_ICVch f on e.FNum=f.FNum"
                    + " Where e.FUnitCost is Null or e.FUnitCost=0 order by 单据类型,单据编号";
            DataTable dt = OperateData.GetDataTable(destdb, strSql);
            if (dt.Rows.Count > 0)
            {
                Loginfo.Description = "检查KIS业务版单价为0的单据完成."
                                    + "检测到存在单价为0单据,系统将中止升级程序,"
                                    + "共" + dt.Rows.Count.ToString() + "条数据,见文件:" + LogFile;

                Loginfo.LogFile = strLogFile;
                // Type Exception together with Break marks this outcome as blocking. The other
                // found-data branches in these checks keep Type Information.
                Loginfo.Type = LogType.Exception;
                Loginfo.FailStatus = OnFailStauts.Break;

                LogExcel.ExportExcel(LogFile, strLogFile, dt);
            }
            else
            {
                Loginfo.Description = "检查KIS业务版单价为0的单据完成."
                                    + "不存在单价为0单据!";
                Loginfo.Type = LogType.Information;
                Loginfo.FailStatus = OnFailStauts.Continue;
            }

            
            log.Add(Loginfo);

            return log;
        }
        catch (Exception ex)
        {
            Loginfo.Type = LogType.Exception;
            Loginfo.Description = "检查KIS7.5业务版单价为0的单据出现异常错误:" + ex.Message.ToString();
            log.Add(Loginfo);
            return log;
        }
    }
    #endregion 
}
