/*
 * Builds a report of each fixed-asset card's balance for the current ledger period and reads it
 * from srcdb. It fills in department names for assets shared by several departments and writes the
 * table to an Excel sheet named 固定资产卡片最新余额 in logFile. The returned collection holds one LogInfo
 * describing the outcome.
 */
using System;
using System.Linq;
using System.Data;
using Kingdee.VALDEZA.Solution;

public class FADataCurBal
{
    public LogInfoCollection CheckCurBal(string srcdb, string destdb, string logFile)
    {
        string strSql = "";
        string tmpFileName = "固定资产卡片最新余额";
        LogInfoCollection logs = new LogInfoCollection();
        LogInfo log = new LogInfo();
        // Every period filter reads FCurrPeriod from kis_glpref. 使用部门 shows the department name
        // only when the asset has at most one current-period department row; with more rows it is
        // blanked here and rebuilt by the loop below.
        strSql = "select distinct t1.FAssetID 固定资产代码,t1.FAssetName 固定资产名称,t3.FGroupName 类别,Case When isnull(t4.FCount,0)>1 then '' else t4.FObjName end 使用部门,";
        strSql += " Case When t2.FStatus=1 then '使用中' when t2.FStatus=2 then '未使用'  when t2.FStatus=3 then '不需用' ";
        strSql += " else '经营性租出' end 使用情况, t1.FLocation 存放地点,t1.FServiceDate 入账日期, "; 
        strSql += " Case When t2.FDeprMethod=0 then '不计提折旧' when t2.FDeprMethod=1 then '平均年限法' ";
        strSql += " When t2.FDeprMethod=2 then '工作量法' when t2.FDeprMethod=3 then '双倍余额递减法' ";
        strSql += " When t2.FDeprMethod=4 then '年数总和法' end 折旧方法, t2.FLife '预计使用期间（工作总量）', ";
        // When FService=1 the opening amounts FOrgVal, FAccumDepr and FAccumDevalue count as zero,
        // so only the debit and credit movements are used. Example: FOrgVal 1000 and FDebitOrg 200
        // with FCreditOrg 0 give 原值 1200; FAccumDepr 300 plus FDepr 50 gives 累计折旧 350; with no
        // impairment, 净值 is 1200-350=850.
        strSql += " case when FService=1 then 0 else t2.FOrgVal end+t2.FDebitOrg-t2.FCreditOrg 原值,";
        strSql += " case when FService=1 then 0 else t2.FAccumDepr end+t2.FDebitDepr-t2.FCreditDepr+t2.FDepr 累计折旧,";
        strSql += " case when FService=1 then 0 else t2.FAccumDevalue end+t2.FDebitDevalue-t2.FCreditDevalue+t2.FDevalue 累计减值准备, "; 
        strSql += " case when FService=1 then t2.FDebitOrg-t2.FCreditOrg-(t2.FDebitDepr-t2.FCreditDepr+t2.FDepr)-(t2.FDebitDevalue-t2.FCreditDevalue+t2.FDevalue) else ";
        strSql += " t2.FOrgVal+t2.FDebitOrg-t2.FCreditOrg-(t2.FAccumDepr+t2.FDebitDepr-t2.FCreditDepr+t2.FDepr)-(t2.FAccumDevalue+t2.FDebitDevalue-t2.FCreditDevalue+t2.FDevalue) end 净值, ";
        strSql += " FSalvage 预计净残值,t2.FOrgValA 用于折旧计算的原值,t2.FLifeA '用于折旧计算的预计使用期间（工作总量）', ";
        strSql += " t2.FLifeA-t2.FPeriodsA '预计剩余折旧期间数（工作总量）' from kis_facard t1  ";
        strSql += " left join kis_fabal t2 on t1.FAssetID=t2.FAssetID and t2.FPeriod=(Select FCurrPeriod from kis_glpref) ";
        // t4 is an inner join matched on t2's asset and period, so an asset with no current-period
        // balance row or no department row drops out.
        strSql += " left join KIS_fagroup t3 on t2.FGroupID=t3.FGroupID  inner join ( ";
        strSql += "select distinct d.*,c.FCount,o.FObjName from Kis_FABalDept d right join ";
        // Subquery c counts each asset's department rows and keeps the lowest FDeptObjID, so t4
        // carries that one department's name together with the count.
        strSql += " (Select fassetid ,count(*) FCount,min(FDeptObjID) FDeptObjID  from kis_fabalDept where fperiod=(Select FCurrPeriod from kis_glpref)  group by fassetid ";
        strSql += " ) c on d.FAssetID=c.FAssetID and d.FDeptObjID=c.FDeptObjID inner join Kis_GlObj o ";
        strSql += " on d.FDeptObjID=o.FObjID and d.FDeptClsID=o.FClsID where d.FPeriod=(Select FCurrPeriod from kis_glpref) ";
        // t5 lists assets with an FType=10 voucher up to the current period; the final
        // "t5.FAssetID is null" keeps only assets without one.
        strSql += " ) t4 on t4.FAssetID =t2.FAssetID and t2.FPeriod=t4.FPeriod left join (Select FAssetID From Kis_FAVch Where fperiod<=(Select FCurrPeriod from kis_glpref) and FType=10) t5 ";
        strSql += " on t1.FAssetID=t5.FAssetID where t5.FAssetID is null ";
        DataTable dataRows = OperateData.GetDataTable(srcdb, strSql);
        foreach (DataRow dr in dataRows.Rows)
        {
            // A blanked department is requeried and every department name of the asset is joined
            // with '|', so departments A and B give "A|B"; if no rows come back the value stays
            // empty.
            if (dr["使用部门"].ToString() == "")
            {
                string strDept = "";
                strSql = "Select FObjName from kis_fabalDept d left join Kis_Globj o on d.FDeptObjID=o.FObjID and d.FDeptClsID=o.FClsID" +
                            "  Where FPeriod=(Select FCurrPeriod from kis_glpref) and FAssetID='" + dr["固定资产代码"].ToString().Replace("'", "''") + "'";
               DataTable dataRow= OperateData.GetDataTable(srcdb, strSql);
               foreach (DataRow drRow in dataRow.Rows)
               {
                    strDept = strDept + drRow["FObjName"].ToString() + "|";
               }
               dataRow = null;
               dr.BeginEdit();
               dr["使用部门"] = strDept.Length > 0 ? strDept.Substring(0, strDept.Length - 1) : strDept;
               dr.EndEdit();
            }
        }
        
        
        
        
        try
        {
            log.TableName = "固定资产卡片的检查...";
            // Both branches record CorrectionOK with Continue; an empty result only changes the
            // description and skips the export.
            if (dataRows.Rows.Count > 0)
            {
                log.Description = "固定资产卡片的最新余额检查完成.见文件:" + logFile;
                log.LogFile = tmpFileName;
                LogExcel.ExportExcel(logFile, tmpFileName, dataRows);

            }
            else
            {
                log.Description = "固定资产卡片的最新余额检查完成.表中无数据!";
            }
            log.Type = LogType.CorrectionOK;
            log.FailStatus = OnFailStauts.Continue;
            logs.Add(log);
            return logs;
        }
        catch (Exception e)
        {
            // A failed export yields an Error entry, and no FailStatus is set in this handler.
            log.Type = LogType.Error;
            log.Description = "固定资产卡片的最新余额检查出现异常错误:" + e.Message;
            logs.Add(log);
            return logs;
        }
        finally
        {

        }
    }
}
