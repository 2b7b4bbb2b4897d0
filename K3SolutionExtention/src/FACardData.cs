/*
 * Counts fixed-asset cards, change records and type-10 records in the source database, then writes
 * one summary entry with those figures. All three counts run before the try block, and the
 * detailed text is built only when at least one card exists.
 */
using System;
using Kingdee.VALDEZA.Solution;
using System.Data;
using System.Data.SqlClient;

public class FACardData
{

    public LogInfoCollection CheckFAData(string srcdb, string destdb, string logFile)
    {
        string sql = "";
        LogInfoCollection lic = new LogInfoCollection();
        LogInfo li = new LogInfo();
        sql = " Select isnull(Count(*),0) FCount from Kis_FaCard ";
        DataTable lstData = OperateData.GetDataTable(srcdb, sql);
        // COUNT always yields exactly one row, so Rows[0] is present.
        int cardcount = Convert.ToInt32(lstData.Rows[0]["FCount"]);
        lstData = null;
        // Adds every Kis_FaVch row to each card that has no Kis_FaVch row; for example, 7 voucher
        // rows plus 1 card without any gives 8.
        sql = " Select isnull(Count(*),0) FCount from (Select FAssetID from Kis_FaVch union all ";
        sql += " Select c.FAssetID from Kis_FaCard c left join Kis_FaVch v on c.FAssetID=v.FAssetID ";
        sql += " Where v.FAssetID is null) tmp ";
        
        lstData = OperateData.GetDataTable(srcdb, sql);
        int changecount = Convert.ToInt32(lstData.Rows[0]["FCount"]);
        lstData = null;

        sql = " Select isnull(Count(*),0) FCount from Kis_FaVch Where FType=10 ";

        lstData = OperateData.GetDataTable(srcdb, sql);
        int inactve = Convert.ToInt32(lstData.Rows[0]["FCount"]);
        lstData = null;

        try
        {
            #region 固定资产卡片的检查

            li.TableName = "固定资产卡片的检查...";


            if (cardcount > 0)
            {
                li.Description = "固定资产卡片的检查完成,固定资产卡片数量：" + cardcount + "\r\n";
                li.Description = li.Description + "变动记录数量（含新增）:" + changecount + "\r\n";
                // The in-register figure is cards minus type-10 records; for example, 10 cards and
                // 2 such records gives 8.
                li.Description = li.Description + "在册固定资产数量:" + (cardcount - inactve) + "\r\n";
                li.Description = li.Description + "退役固定资产数量:" + inactve;
             
            }
            else
            {
                li.Description = "固定资产卡片的检查完成.表中无数据!";
            }

            li.Type = LogType.Result;
            li.FailStatus = OnFailStauts.Continue;
            lic.Add(li);
            #endregion

            return lic;
        }
        catch (Exception ex)
        {
            // The error entry keeps whatever TableName was already set, and no FailStatus is
            // assigned here.
            li.Type = LogType.Error;
            li.Description = "固定资产卡片的检查出现异常错误:" + ex.Message;
            lic.Add(li);
            return lic;
        }
        finally
        {

        }
    }
}
