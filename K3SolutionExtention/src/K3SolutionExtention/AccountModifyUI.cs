/*
 * Lets a user correct two KIS ledger account settings: a missing measurement unit on
 * quantity-tracked accounts, and the customer-or-supplier choice on contact accounts. Each method
 * copies the matching accounts into the scratch table Briroria_Kis_GlAcct on srcdb and prunes it
 * to the lowest-level accounts. In the same batch it reads the list and drops the table. The list
 * goes to a modal frmAccountModify dialog whose IsFinished flag picks the log outcome, and it is
 * then exported to Excel under logFilePath.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Kingdee.VALDEZA.Solution;


namespace K3SolutionExtention
{
    public class AccountModifyUI
    {
        /// <summary>
        /// Set by the first constructor; the methods use their own srcdb parameter, which hides
        /// this field.
        /// </summary>
        private string srcdb;
        /// <summary>
        /// Overwritten by each method call, so it holds only the account list read last.
        /// </summary>
        private DataTable dtRows = null;
        public AccountModifyUI(string srcdbConnString)
        {
            this.srcdb = srcdbConnString;
        }
        public AccountModifyUI()
        {

        }

        /// <summary>
        /// 修改KIS会计科目(计量单位)
        /// </summary>
        public LogInfoCollection ModifyAcctUnit(string srcdb, string destdb, string logFilePath)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string tmpFileName = "会计科目修改.计量单位修改";
            LogInfoCollection logs=new LogInfoCollection();
            LogInfo log=new LogInfo();
            try
            {

                log.TableName = "修改KIS7.5会计科目(计量单位)...";
                // This runs as a separate batch first, so a table left by an earlier run is gone
                // before the SELECT INTO below recreates it; that statement fails if the table
                // exists. The unit 个 is added when missing, so the dialog's unit list has at least
                // one entry.
                sb.AppendLine(" if exists(SELECT 1 FROM sysobjects WHERE name = 'Briroria_Kis_GlAcct')");
                sb.AppendLine(" drop table Briroria_Kis_GlAcct  ");
                sb.AppendLine(" if not exists(select 1 from KIS_GLUnit where FUnit='个')");
                sb.AppendLine(" insert into KIS_GLUnit(FUnit) values('个')");

                OperateData.ExecuteSqlScript(srcdb, sb.ToString());
                sb = new System.Text.StringBuilder();
                // NOCOUNT stops the INTO and DELETE statements from reporting row counts, so the
                // final SELECT is what GetDataTable reads.
                sb.AppendLine(" Set Nocount on ");
                // Picks accounts with quantity accounting (FQtyAux=1) but no unit; a NULL unit and
                // an empty unit both count as missing.
                sb.AppendLine(" select * into Briroria_Kis_GlAcct from kis_glacct where isnull(FUnit,'')='' and isnull(FQtyAux,0)=1 order by FAcctID ");

                // Each of the six deletes uses one level length, FAclen1 to FAclen6, from
                // kis_glpref (joined on 1=1). It takes that-length prefix from every longer listed
                // account and deletes the account equal to it, so only leaf accounts remain.
                // Example with FAclen1=4: 1122 and 112201 are listed, 112201 yields prefix 1122,
                // and 1122 is deleted. A parent whose children are not listed stays.
                sb.AppendLine(" delete a from Briroria_Kis_GlAcct a");
                sb.AppendLine(" inner join  ");
                sb.AppendLine("     (select left(a.facctid,b.FAclen1) facctidXX,a.facctid from Briroria_Kis_GlAcct a ");
                sb.AppendLine("     inner join kis_glpref b on 1=1");
                sb.AppendLine("     where len(a.facctid)>b.FAclen1) b on a.facctid=b.facctidXX");
                sb.AppendLine(" delete a from Briroria_Kis_GlAcct a");
                sb.AppendLine(" inner join  ");
                sb.AppendLine("     (select left(a.facctid,b.FAclen2) facctidXX,a.facctid from Briroria_Kis_GlAcct a ");
                sb.AppendLine("     inner join kis_glpref b on 1=1");
                sb.AppendLine("     where len(a.facctid)>b.FAclen2) b on a.facctid=b.facctidXX");
                sb.AppendLine(" delete a from Briroria_Kis_GlAcct a");
                sb.AppendLine(" inner join  ");
                sb.AppendLine("     (select left(a.facctid,b.FAclen3) facctidXX,a.facctid from Briroria_Kis_GlAcct a ");
                sb.AppendLine("     inner join kis_glpref b on 1=1");
                sb.AppendLine("     where len(a.facctid)>b.FAclen3) b on a.facctid=b.facctidXX");

                sb.AppendLine(" delete a from Briroria_Kis_GlAcct a");
                sb.AppendLine(" inner join  ");
                sb.AppendLine("     (select left(a.facctid,b.FAclen4) facctidXX,a.facctid from Briroria_Kis_GlAcct a ");
                sb.AppendLine("     inner join kis_glpref b on 1=1");
                sb.AppendLine("     where len(a.facctid)>b.FAclen4) b on a.facctid=b.facctidXX");

                sb.AppendLine(" delete a from Briroria_Kis_GlAcct a");
                sb.AppendLine(" inner join  ");
                sb.AppendLine("     (select left(a.facctid,b.FAclen5) facctidXX,a.facctid from Briroria_Kis_GlAcct a ");
                sb.AppendLine("     inner join kis_glpref b on 1=1");
                sb.AppendLine("     where len(a.facctid)>b.FAclen5) b on a.facctid=b.facctidXX");

                sb.AppendLine(" delete a from Briroria_Kis_GlAcct a");
                sb.AppendLine(" inner join  ");
                sb.AppendLine("     (select left(a.facctid,b.FAclen6) facctidXX,a.facctid from Briroria_Kis_GlAcct a ");
                sb.AppendLine("     inner join kis_glpref b on 1=1");
                sb.AppendLine("     where len(a.facctid)>b.FAclen6) b on a.facctid=b.facctidXX");

                // The SELECT comes before the DROP, so its rows are returned even though the
                // scratch table is removed at the end of the batch.
                sb.AppendLine(" select FAcctID as [科目代码],FAcctName as [科目名称] from Briroria_Kis_GlAcct order by facctid");
                sb.AppendLine(" drop table Briroria_Kis_GlAcct");
                dtRows = OperateData.GetDataTable(srcdb, sb.ToString());
                if (dtRows.Rows.Count > 0)
                {
                    log.Description = "会计科目计量单位修改";
                    log.LogFile = tmpFileName;
                    // ShowDialog blocks until the form closes, and only then is IsFinished read to
                    // choose the outcome.
                    frmAccountModify uiForm = new frmAccountModify();
                    uiForm.DtAcct = dtRows;
                    sb = new System.Text.StringBuilder();
                    // The unit choices are the distinct entries of KIS_GLUnit, including 个 ensured
                    // above.
                    sb.AppendLine("Select Distinct FUnit as 计量单位 from KIS_GLUnit ");
                    uiForm.DtUnit = OperateData.GetDataTable(srcdb, sb.ToString());
                    uiForm.AcctModifyType = AccountModifyType.ModifyNunit;
                    uiForm.TargetDbConn= srcdb;
                    uiForm.ShowDialog();
                    if (uiForm.IsFinished)
                    {
                        log.Description = "会计科目计量单位修改完成！";
                        log.Type = LogType.CorrectionOK;
                        log.FailStatus = OnFailStauts.Continue;
                    }
                    else
                    {
                        // An unfinished dialog keeps the description set above and stops the run
                        // with Termination.
                        log.Type = LogType.Error;
                        log.FailStatus = OnFailStauts.Termination;
                    }
                    // The list is exported whether or not the dialog finished.
                    LogExcel.ExportExcel(logFilePath, tmpFileName, dtRows);
                }
                else
                {
                    // No account lacks a unit, so no dialog appears and the step counts as done.
                    log.Description = "会计科目计量单位修改完成!";
                    log.Type = LogType.CorrectionOK;
                    log.FailStatus = OnFailStauts.Continue;
                }
                logs.Add(log);
                return logs;
            }
            catch (Exception e)
            {
                // This handler sets no FailStatus, unlike ModifyAcctContact's, which sets
                // Termination.
                log.Type = LogType.Error;
                log.Description = "修改KIS会计科目(计量单位)出现异常错误:" + e.Message.ToString();
                logs.Add(log);
                return logs;
            }
            finally
            {
                
            }
        }

        /// <summary>
        /// 修改KIS会计科目(核算项目)
        /// </summary>
        public LogInfoCollection ModifyAcctContact(string srcdb, string destdb, string logFilePath)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string tmpFileName = "会计科目修改.往来单位指定";
            LogInfoCollection logs = new LogInfoCollection();
            LogInfo log = new LogInfo();
            try
            {

                log.TableName = "修改KIS7.5会计科目(往来单位)...";
                // The column is added in its own batch before the SELECT that reads it, because a
                // batch cannot be compiled against a column that does not exist yet. Per the SQL
                // comment, only 1 and 8 mark a completed choice.
                sb.AppendLine(" IF NOT EXISTS (SELECT 1 FROM SYSOBJECTS t1,SYSCOLUMNS t2 WHERE t1.id=t2.id AND t1.name='KIS_GLAcct' AND t2.name='FClientOrProvider')");
                sb.AppendLine("ALTER TABLE KIS_GLAcct ADD FClientOrProvider [INT] NULL 	--客户还是供应商，FClsID＝1 时，1为客户，8为供应商，FClsID<>1时为空，科目检查时交互界面更新改字段");
                OperateData.ExecuteSqlScript(srcdb, sb.ToString());
                
                sb = new System.Text.StringBuilder();
                // Removes a scratch table left by an earlier run before SELECT INTO recreates it.
                sb.AppendLine(" if exists(SELECT 1 FROM sysobjects WHERE name = 'Briroria_Kis_GlAcct')");
                sb.AppendLine(" drop table Briroria_Kis_GlAcct  ");


                OperateData.ExecuteSqlScript(srcdb, sb.ToString());
                sb = new System.Text.StringBuilder();
                sb.AppendLine(" Set Nocount on ");
                // Selects contact accounts (FCustomer=1) whose FClientOrProvider is neither 1 nor
                // 8. NULL counts as 0, so unset accounts are listed, and an account drops off the
                // list once it holds 1 or 8.
                sb.AppendLine(" select * into Briroria_Kis_GlAcct from kis_glacct where isnull(FCustomer,0) =1 and isnull(FClientOrProvider,0)<>1 and isnull(FClientOrProvider,0)<>8 order by FAcctID  ");

                // This is the same six-level pruning to leaf accounts as in ModifyAcctUnit.
                sb.AppendLine(" delete a from Briroria_Kis_GlAcct a");
                sb.AppendLine(" inner join  ");
                sb.AppendLine("     (select left(a.facctid,b.FAclen1) facctidXX,a.facctid from Briroria_Kis_GlAcct a ");
                sb.AppendLine("     inner join kis_glpref b on 1=1");
                sb.AppendLine("     where len(a.facctid)>b.FAclen1) b on a.facctid=b.facctidXX");
                sb.AppendLine(" delete a from Briroria_Kis_GlAcct a");
                sb.AppendLine(" inner join  ");
                sb.AppendLine("     (select left(a.facctid,b.FAclen2) facctidXX,a.facctid from Briroria_Kis_GlAcct a ");
                sb.AppendLine("     inner join kis_glpref b on 1=1");
                sb.AppendLine("     where len(a.facctid)>b.FAclen2) b on a.facctid=b.facctidXX");
                sb.AppendLine(" delete a from Briroria_Kis_GlAcct a");
                sb.AppendLine(" inner join  ");
                sb.AppendLine("     (select left(a.facctid,b.FAclen3) facctidXX,a.facctid from Briroria_Kis_GlAcct a ");
                sb.AppendLine("     inner join kis_glpref b on 1=1");
                sb.AppendLine("     where len(a.facctid)>b.FAclen3) b on a.facctid=b.facctidXX");

                sb.AppendLine(" delete a from Briroria_Kis_GlAcct a");
                sb.AppendLine(" inner join  ");
                sb.AppendLine("     (select left(a.facctid,b.FAclen4) facctidXX,a.facctid from Briroria_Kis_GlAcct a ");
                sb.AppendLine("     inner join kis_glpref b on 1=1");
                sb.AppendLine("     where len(a.facctid)>b.FAclen4) b on a.facctid=b.facctidXX");

                sb.AppendLine(" delete a from Briroria_Kis_GlAcct a");
                sb.AppendLine(" inner join  ");
                sb.AppendLine("     (select left(a.facctid,b.FAclen5) facctidXX,a.facctid from Briroria_Kis_GlAcct a ");
                sb.AppendLine("     inner join kis_glpref b on 1=1");
                sb.AppendLine("     where len(a.facctid)>b.FAclen5) b on a.facctid=b.facctidXX");

                sb.AppendLine(" delete a from Briroria_Kis_GlAcct a");
                sb.AppendLine(" inner join  ");
                sb.AppendLine("     (select left(a.facctid,b.FAclen6) facctidXX,a.facctid from Briroria_Kis_GlAcct a ");
                sb.AppendLine("     inner join kis_glpref b on 1=1");
                sb.AppendLine("     where len(a.facctid)>b.FAclen6) b on a.facctid=b.facctidXX");

                sb.AppendLine(" select FAcctID as [科目代码],FAcctName as [科目名称] from Briroria_Kis_GlAcct order by facctid");
                sb.AppendLine(" drop table Briroria_Kis_GlAcct");
                dtRows = OperateData.GetDataTable(srcdb, sb.ToString());
                if (dtRows.Rows.Count > 0)
                {
                    log.Description = "会计科目的往来单位指定";
                    log.LogFile = tmpFileName;
                    frmAccountModify uiForm = new frmAccountModify();
                    uiForm.DtAcct = dtRows;
                    sb = new System.Text.StringBuilder();
                    // Fixed two-row choice list.
                    sb.AppendLine("Select  '客户' as 往来单位  union Select  '供应商' as 往来单位 ");
               
                    uiForm.DtClsContact = OperateData.GetDataTable(srcdb, sb.ToString());
                    // This method sets DtClsContact and ModifyCls1, where ModifyAcctUnit sets
                    // DtUnit and ModifyNunit.
                    uiForm.AcctModifyType = AccountModifyType.ModifyCls1;
                    uiForm.TargetDbConn = srcdb;
                    uiForm.ShowDialog();
                    if (uiForm.IsFinished)
                    {
                        log.Description = "会计科目的往来单位修改完成！";
                        log.Type = LogType.CorrectionOK;
                        log.FailStatus = OnFailStauts.Continue;
                    }
                    else
                    {
                        log.Type = LogType.Error;
                        log.FailStatus = OnFailStauts.Termination;
                    }
                    LogExcel.ExportExcel(logFilePath, tmpFileName, dtRows);
                }
                else
                {
                    // With nothing to fix, the entry is CorrectionOK but marked Skip, where
                    // ModifyAcctUnit uses Continue.
                    log.Description = "KIS会计科目往来单位修改完成。";
                    log.Type = LogType.CorrectionOK;
                    log.FailStatus = OnFailStauts.Skip;
                }
                logs.Add(log);
                return logs;
            }
            catch (Exception e)
            {
                // Any exception, including a failed ALTER TABLE, ends with Error and Termination.
                log.Type = LogType.Error;
                log.FailStatus = OnFailStauts.Termination;
                log.Description = "修改KIS会计科目(核算项目)出现异常错误:" + e.Message.ToString();
                logs.Add(log);
                return logs;
            }
            finally
            {

            }
        }

    }
}
