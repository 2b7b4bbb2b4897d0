/*
 * Three pre-upgrade checks on the destination KIS database, each finding records that lack a unit,
 * a sales or cost account, or a salesperson. When such records exist, each check opens
 * frmSCMDataModify modally with those rows, a list of allowed values from the same database, the
 * database itself and a ModifyDataType naming the field; the form's State after closing decides
 * whether the step logs Message/Succeed or Error/Stop. With nothing missing, no form is shown and
 * the step succeeds. Every path, exceptions included, returns a collection holding exactly one
 * LogInfo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using K3SolutionExtention;
using Kingdee.VALDEZA.Solution;

public class SCMDataUpgradeItemUnit
{
    /// <summary>
    /// Holds the last dialog's State; each Upgrade method assigns it on every path before reading
    /// it.
    /// </summary>
    private bool blReturnModifyDataComplete;
    #region Set

    public bool ReturnModifyDataComplete
    {
        set { blReturnModifyDataComplete = value; }
    }

    #endregion

    //存货资料计量单位转换
    public LogInfoCollection UpgradeItemUnit(string srcdb, string destdb, String LogFile)
    {
        string strSql = "";
        LogInfoCollection LogInfoC = new LogInfoCollection();
        LogInfo info = new LogInfo();

        try
        {
            info.TableName = "手动更新KIS7.5业务版的存货资料(计量单位)...";
            // Only the row count matters here; the same filter runs again below with Chinese
            // column aliases for display.
            strSql = "select FItemID,FItemName from KIS_ICItem  where FUnit is null or FUnit='' order by FItemID,FItemName";
            DataTable dtExists = OperateData.GetDataTable(destdb, strSql);
            if (dtExists.Rows.Count > 0)
            {
                info.Description = "检查KIS业务版的存货资料完成. 存在“计量单位”为空的存货资料，不支持K3的升级处理,请手动更新以下数据后再升级.";
                DataTable dtKIS;
                frmSCMDataModify frmShow = new frmSCMDataModify();

                strSql = "select FItemID as 物料编号,FItemName 物料名称 from KIS_ICItem  where FUnit is null or FUnit='' order by FItemID,FItemName";
                dtExists = OperateData.GetDataTable(destdb, strSql);
                frmShow.SrcDT = dtExists;

                // Candidate units are the distinct FUnit values of KIS_GLUnit, sorted.
                strSql = "Select Distinct FUnit as 计量单位 from KIS_GLUnit order by FUnit";
                dtKIS = OperateData.GetDataTable(destdb, strSql);
                frmShow.DestDB = destdb;
                frmShow.DestDT = dtKIS;
                // Tells the shared form which field the chosen values belong to; the other checks
                // pass DataAcctSale, DAtaAcctCost and DataEmp.
                frmShow.ReturnDataType = ModifyDataType.DataUnit;
                frmShow.ShowDialog();
                // A form closed without completing leaves State false, which stops the upgrade at
                // this step.
                blReturnModifyDataComplete = frmShow.State;
                if (blReturnModifyDataComplete)
                {
                    info.Type = LogType.Message;
                    info.FailStatus = OnFailStauts.Succeed;
                }
                else
                {
                    info.Type = LogType.Error;
                    info.FailStatus = OnFailStauts.Stop;
                }
            }
            else
            {
                info.Description = "更新KIS业务版的存货资料完成.不存在“计量单位”为空的存货资料!";
                info.Type = LogType.Message;
                info.FailStatus = OnFailStauts.Succeed;
            }
            LogInfoC.Add(info);
            return LogInfoC;
        }
        catch (Exception e)
        {
            info.Type =LogType.Error;
            info.Description = "升级KIS业务版的存货资料出现异常错误:" + e.Message.ToString();
            LogInfoC.Add(info);
            return LogInfoC;
        }
    }
}

public class SCMDataUpgradeItemAcct
{
    private bool blReturnModifyDataComplete;
    #region Set

    public bool ReturnModifyDataComplete
    {
        set { blReturnModifyDataComplete = value; }
    }

    #endregion

    //存货资料科目转换
    public LogInfoCollection UpgradeItemAcct(string srcdb, string destdb, String LogFile)
    {
        string strSql = "";
        LogInfoCollection LogInfoC = new LogInfoCollection();
        LogInfo info = new LogInfo();

        try
        {
            info.TableName = "手动更新KIS7.5业务版的存货资料(销售收入/成本科目)...";
            // Items missing either account trigger the check; separate queries below pick the
            // items for each account.
            strSql = "select FItemID as 物料编号,FItemName 物料名称 from KIS_ICItem  where FSaleAcctID is null or FSaleAcctID='' or  FCOGSAcctID is null or FCOGSAcctID='' order by FItemID,FItemName";
            DataTable dtExists = OperateData.GetDataTable(destdb, strSql);
            if (dtExists.Rows.Count > 0)
            {
                info.Description = "检查KIS业务版的存货资料完成. 存在“销售收入/成本科目”为空的存货资料，不支持K3的升级处理,请手动更新以下数据后再升级.";

                // SELECT INTO creates the work table, so zenmevio_Kis_GlAcct must not exist
                // beforehand. It is dropped once the account names have been read.
                strSql = "\t\t select * into zenmevio_Kis_GlAcct from kis_glacct ";
                OperateData.ExecuteSqlScript(destdb, strSql);
                // Deletes every account whose code is the prefix of a longer code at any of the
                // six level lengths in kis_glpref, leaving only leaf accounts. Example: with
                // FAclen1 = 4 and codes 1001 and 100101, left('100101',4) = '1001', so 1001 is
                // deleted and 100101 stays. A level whose length is NULL matches no rows.
                strSql = "delete a from zenmevio_Kis_GlAcct a inner join " +
                     "  (select left(a.facctid,b.FAclen1) facctidXX,a.facctid from zenmevio_Kis_GlAcct a " +
                     " inner join kis_glpref b on 1=1 where len(a.facctid)>b.FAclen1) b on a.facctid=b.facctidXX " +
                     "delete a from zenmevio_Kis_GlAcct a inner join " +
                     "  (select left(a.facctid,b.FAclen2) facctidXX,a.facctid from zenmevio_Kis_GlAcct a " +
                     " inner join kis_glpref b on 1=1 where len(a.facctid)>b.FAclen2) b on a.facctid=b.facctidXX " +
                     "delete a from zenmevio_Kis_GlAcct a inner join " +
                     "  (select left(a.facctid,b.FAclen3) facctidXX,a.facctid from zenmevio_Kis_GlAcct a " +
                     " inner join kis_glpref b on 1=1 where len(a.facctid)>b.FAclen3) b on a.facctid=b.facctidXX " +
                     "delete a from zenmevio_Kis_GlAcct a inner join " +
                     "  (select left(a.facctid,b.FAclen4) facctidXX,a.facctid from zenmevio_Kis_GlAcct a " +
                     " inner join kis_glpref b on 1=1 where len(a.facctid)>b.FAclen4) b on a.facctid=b.facctidXX " +
                     "delete a from zenmevio_Kis_GlAcct a inner join " +
                     "  (select left(a.facctid,b.FAclen5) facctidXX,a.facctid from zenmevio_Kis_GlAcct a " +
                     " inner join kis_glpref b on 1=1 where len(a.facctid)>b.FAclen5) b on a.facctid=b.facctidXX " +
                     "delete a from zenmevio_Kis_GlAcct a inner join " +
                     "  (select left(a.facctid,b.FAclen6) facctidXX,a.facctid from zenmevio_Kis_GlAcct a " +
                     " inner join kis_glpref b on 1=1 where len(a.facctid)>b.FAclen6) b on a.facctid=b.facctidXX ";

                OperateData.ExecuteSqlScript(destdb, strSql);

                // The leaf account names, ordered by code, serve as the choice list for both the
                // sales and the cost dialog.
                strSql = "select FAcctName as 科目名称 from zenmevio_Kis_GlAcct order by facctid ";
                DataTable dtKISGlAcct = OperateData.GetDataTable(destdb, strSql);

                strSql = "drop table zenmevio_Kis_GlAcct ";
                OperateData.ExecuteSqlScript(destdb, strSql);

                // Sales accounts come first; when no item lacks one, this part counts as complete.
                strSql = "select FItemID as 物料编号,FItemName 物料名称 from KIS_ICItem  where FSaleAcctID is null or FSaleAcctID='' order by FItemID,FItemName";
                dtExists = OperateData.GetDataTable(destdb, strSql);
                if (dtExists.Rows.Count > 0)
                {
                    frmSCMDataModify frmShow = new frmSCMDataModify();
                    frmShow.SrcDT = dtExists;
                    frmShow.DestDB = destdb;
                    frmShow.DestDT = dtKISGlAcct;
                    frmShow.ReturnDataType = ModifyDataType.DataAcctSale;
                    frmShow.ShowDialog();
                    blReturnModifyDataComplete = frmShow.State;
                }
                else
                {
                    blReturnModifyDataComplete = true;
                }

                // Queried after the sales dialog has closed, so it reflects the database as that
                // dialog left it.
                strSql = "select FItemID as 物料编号,FItemName 物料名称 from KIS_ICItem  where FCOGSAcctID is null or FCOGSAcctID='' order by FItemID,FItemName";
                dtExists = OperateData.GetDataTable(destdb, strSql);
                if (blReturnModifyDataComplete)
                {
                    if (dtExists.Rows.Count > 0)
                    {
                        frmSCMDataModify frmShow = new frmSCMDataModify();
                        frmShow.SrcDT = dtExists;
                        frmShow.DestDB = destdb;
                        frmShow.DestDT = dtKISGlAcct;
                        frmShow.ReturnDataType = ModifyDataType.DAtaAcctCost;
                        frmShow.ShowDialog();
                        // The cost step's State overwrites the sales result, so success requires
                        // both steps to complete.
                        blReturnModifyDataComplete = frmShow.State;
                    }

                    if (blReturnModifyDataComplete)
                    {
                        info.Type = LogType.Message;
                        info.FailStatus = OnFailStauts.Succeed;
                    }
                    else
                    {
                        info.Type = LogType.Error;
                        info.FailStatus = OnFailStauts.Stop;
                    }
                }
                else
                {
                    // An incomplete sales step skips the cost dialog and stops the upgrade.
                    info.Type = LogType.Error;
                    info.FailStatus = OnFailStauts.Stop;
                }
            }
            else
            {
                info.Description = "更新KIS业务版的存货资料完成.不存在“销售收入/成本科目”为空的存货资料!";
                info.Type = LogType.Message;
                info.FailStatus = OnFailStauts.Succeed;
            }
            LogInfoC.Add(info);
            return LogInfoC;
        }
        catch (Exception e)
        {
            info.Type = LogType.Error;
            info.Description = "升级KIS业务版的存货资料出现异常错误:" + e.Message.ToString();
            LogInfoC.Add(info);
            return LogInfoC;
        }
    }
}

public class SCMDataUpgradeBillEmp
{
    private bool blReturnModifyDataComplete;
    #region Set

    public bool ReturnModifyDataComplete
    {
        set { blReturnModifyDataComplete = value; }
    }

    #endregion

    //单据业务员检查
    public LogInfoCollection UpgradeBillEmp(string srcdb, string destdb, String LogFile)
    {
        string strSql = "";
        LogInfoCollection LogInfoC = new LogInfoCollection();
        LogInfo info = new LogInfo();

        try
        {
            info.TableName = "手动更新KIS7.5业务版的存货资料(业务员)...";
            // Collects bill type names from purchase bills, sales invoices and stock vouchers
            // whose FEmpID is NULL or empty; UNION drops duplicates, so each type appears once,
            // and an FType outside the listed codes gives a NULL entry. Only bill types are
            // listed, not individual bills.
            strSql = " Select distinct case FType when 10 then '购货单' when 10010 then '退购单' end  as 单据类型 from KIS_ICBill Where (FEmpID is Null or FEmpID='')"
                + " Union Select case FType when -10 then '销售单' when -10010 then '退销单' end  as 单据类型 from KIS_ICInvoice Where (FEmpID is Null or FEmpID='') " +
                "Union Select case FType when 10 then '外购收货单' when 10000 then '外购退货单' when 30 then '自制收货单' when 40 then '盘盈单'when 1000 then '其它收货单' when -10 then '销售发货单' when -10000 then '销售退回单' when -30 then '生产领料单' when -10030 then '生产退料单' when -40 then '盘亏单' when -1000 then '其它发货单'\twhen 0 then '调拨单' end  as 单据类型 from KIS_ICVch Where (FEmpID is Null or FEmpID='') " +
                " order by 单据类型";
            DataTable dtExists = OperateData.GetDataTable(destdb, strSql);
            if (dtExists.Rows.Count > 0)
            {
                info.Description = "检查KIS业务版的单据资料完成. 存在“业务员”为空的单据资料，不支持K3的升级处理,请手动更新以下数据后再升级.";
                frmSCMDataModify frmShow = new frmSCMDataModify();
                frmShow.SrcDT = dtExists;
                // Salesperson candidates are KIS_GLObj names with FClsID = 3, FDetail = 1 and an
                // FObjID that is not '*' once leading spaces are trimmed.
                strSql = "Select Distinct FObjName as 业务员姓名 from KIS_GLObj where FClsID=3 and FDetail=1 and Ltrim(FObjID)<>'*' order by FObjName";
                DataTable dtKIS;
                dtKIS = OperateData.GetDataTable(destdb, strSql);
                frmShow.DestDB = destdb;
                frmShow.DestDT = dtKIS;
                frmShow.ReturnDataType = ModifyDataType.DataEmp;
                frmShow.ShowDialog();
                // False here means the upgrade stops at this step.
                blReturnModifyDataComplete = frmShow.State;
                if (blReturnModifyDataComplete)
                {
                    info.Type = LogType.Message;
                    info.FailStatus = OnFailStauts.Succeed;
                }
                else
                {
                    info.Type = LogType.Error;
                    info.FailStatus = OnFailStauts.Stop;
                }
            }
            else
            {
                info.Description = "更新KIS业务版的单据完成.不存在“业务员”为空的单据资料!";
                info.Type = LogType.Message;
                info.FailStatus = OnFailStauts.Succeed;
            }
            LogInfoC.Add(info);
            return LogInfoC;
        }
        catch (Exception e)
        {
            info.Type = LogType.Error;
            info.Description = "升级KIS业务版的单据出现异常错误:" + e.Message.ToString();
            LogInfoC.Add(info);
            return LogInfoC;
        }
    }
}
