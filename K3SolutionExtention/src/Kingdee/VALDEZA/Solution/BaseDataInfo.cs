/*
 * Runs pre-upgrade checks against a KIS source account set and reports each outcome as a log
 * entry. Every public check builds connection objects from the strings passed in, queries the
 * source database through OperateData, and fills one LogInfo with a table name, description, type
 * and, on failure, a Failuer status. It then returns that entry in a new LogInfoCollection. Checks
 * that list data also write the rows to a spreadsheet through LogExcel.ExportExcel, using the
 * folder given as StrLogFilePath, and record the spreadsheet name in LogFile. Exceptions raised
 * inside a check's try block become an ErrorNote entry, so callers get a collection back instead
 * of an exception. The two cash and bank balance checks also rewrite account flags in the source
 * database before they read it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Kingdee.BOS;
using Kingdee.BOS.SystemFramework;
using Kingdee.VALDEZA.Solution;


namespace Kingdee.VALDEZA.Solution
{
    #region 基础资料检查	
    /// <summary>
    /// 基础资料检查
    /// </summary>
    public class BaseDataInfo
    {
        /// <summary>
        /// Connection to the source account set. Every check reassigns it from StrConnectFrom
        /// before querying, and all reads, as well as the account-flag updates, go through it.
        /// </summary>
        KDConnectionInfo N_KdConFrom;
        /// <summary>
        /// Rebuilt from StrConnectTo on every call, the same way as the source connection, so no
        /// value survives from one check to the next.
        /// </summary>
        KDConnectionInfo N_KdConTo;
        /// <summary>
        /// Base name of the spreadsheet a check exports, which is also stored in LogInfo.LogFile.
        /// Each check sets its own value at the start. Two calls running at once on one instance
        /// would therefore overwrite each other's file name and connections.
        /// </summary>
        string N_StrLogFileName;

        #region 升级前检查

        #region 业务系统

        /// <summary>
        /// 账套版本检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns>LogInfo 对象</returns>
        public LogInfoCollection CheckKisVesion(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            // Both connections are rebuilt from the strings passed in, so a check never depends on
            // which check ran before it on the same instance.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            // One LogInfo carries the outcome of the whole check. The normal path and the catch
            // block add this same object, so the catch overwrites whatever the try had already
            // filled in.
            LogInfo m_LogInfo = new LogInfo();
            // A fresh collection is made per call, and every check in this class adds exactly one
            // entry to it before returning.
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "CheckKisVersion.xls";
            try
            {
                //查看账套中的数据信息
                string sqlText = "";
                // KIS_GLPref is read as a one-row settings table. Only Rows[0] is examined, and an
                // empty result is treated as a source that is not a usable KIS account set.
                sqlText = "Select * from KIS_GLPref";
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "账套版本检查";
                if (dataTable.Rows.Count > 0)
                {
                    // The version column is compared as text, so only the exact string 1280
                    // passes. Any other value, including a DB null, leads to the failure branch,
                    // which sets FailStatus so the caller can stop the upgrade.
                    if (dataTable.Rows[0]["FDBVersion"].ToString() == "1280")
                    {
                        m_LogInfo.Description = "源账套当前的版本是：KIS7.5 or KIS7.6";
                        m_LogInfo.Type = LogType.SucceedNote;
                    }
                    else
                    {
                        m_LogInfo.Description = "源账套不是KIS7.5和7.6版本,不能升级!";
                        m_LogInfo.Type = LogType.ErrorNote;
                        m_LogInfo.FailStatus = OnFailStauts.Failuer;
                    }
                }
                else
                {
                    // An empty settings table is reported with the same type and status as a wrong
                    // version. Only the wording differs.
                    m_LogInfo.Description = "源账套不是有效的KIS账套,不能升级!";
                    m_LogInfo.Type = LogType.ErrorNote;
                    m_LogInfo.FailStatus = OnFailStauts.Failuer;
                }
                dataTable.Dispose();
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                // Errors from the connection or the query land here. The table name is set again
                // because the exception can occur before the assignment at the top of the try has
                // run.
                m_LogInfo.TableName = "账套版本检查";
                m_LogInfo.Description = "账套版本检查：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }

        /// <summary>
        /// 检查账套的期间类型
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisPeriod(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "CheckKisPeriod.xls";
            try
            {
                //查看账套中的数据信息
                string sqlText = "";
                sqlText = "Select * from KIS_GLPref";
                // Reads the same settings row as the version check. This check looks at the period
                // layout and never at the version column.
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                // TableName is assigned before the branch so that both the success and the failure
                // entries carry the check's label.
                m_LogInfo.TableName = "账套期间检查";
                if (dataTable.Rows.Count > 0)
                {
                    // Each comparison uses the text form of the columns. So a DB null never equals
                    // any accepted value and falls to the failure branch, which rejects the set
                    // with an ErrorNote.
                    if ((dataTable.Rows[0]["FPeriodsPerYear"].ToString() == "12" || dataTable.Rows[0]["FPeriodsPerYear"].ToString() == "13") && dataTable.Rows[0]["FPeriodByMonth"].ToString() == "0" || dataTable.Rows[0]["FPeriodByMonth"].ToString() == "-1")
                    {
                        // The success text carries the company name plus the current and start
                        // periods, each written as year, 年, period, 期. For example, current year Y
                        // and period 6 renders as Y年6期.
                        m_LogInfo.Description = "源账套名称：" + dataTable.Rows[0]["FCompany"].ToString() +
                            "，当前期间：" + dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" +
                            "，启用期间：" + dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期";
                        m_LogInfo.Type = LogType.SucceedNote;
                    }
                    else
                    {
                        m_LogInfo.Description = "源账套的期间是非自然月份，且不是12期或13期，不支持升级！";
                        m_LogInfo.Type = LogType.ErrorNote;
                        m_LogInfo.FailStatus = OnFailStauts.Failuer;
                    }

                }
                else
                {
                    m_LogInfo.Description = "源账套不是有效的KIS账套,不能升级!";
                    m_LogInfo.Type = LogType.ErrorNote;
                    m_LogInfo.FailStatus = OnFailStauts.Failuer;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                // Reached on a failed query or a missing column in the settings row. A missing
                // column surfaces as an ArgumentException from the DataRow indexer.
                m_LogInfo.TableName = "账套期间检查";
                m_LogInfo.Description = "账套期间检查：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }

        /// <summary>
        /// 账套状态检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisState(string StrConnectFrom, string StrConnectTo, string StrLogFilePath,string FModule)

        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            try
            {
                //查看账套中的数据信息
                string sqlText = "";
                sqlText = "Select * from KIS_GLPref";
                // The settings row is the only source here; no other table is consulted for the
                // enablement state.
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "账套状态检查";
                if (dataTable.Rows.Count > 0)
                {
                    // FModule picks which closing flag must be set. Value 1 needs FClosed, value 2
                    // needs FICClosed, and value 3 fails only when neither is set. A flag counts
                    // as set only when its text is True, which is what a bit column converts to.
                    // Any other FModule value skips every clause and passes.
                    if (FModule == "1" && dataTable.Rows[0]["FClosed"].ToString() != "True" || FModule == "2" && dataTable.Rows[0]["FICClosed"].ToString() != "True"|| FModule == "3" && dataTable.Rows[0]["FClosed"].ToString() != "True" && dataTable.Rows[0]["FICClosed"].ToString() != "True")
                    {
                        m_LogInfo.Description = "账套未启用，不能升级";
                        m_LogInfo.Type = LogType.ErrorNote;
                        m_LogInfo.FailStatus = OnFailStauts.Failuer;
                    }
                    else
                    {
                        m_LogInfo.Description = "账套状态检查通过!";
                        m_LogInfo.Type = LogType.SucceedNote;
                    }
                }
                else
                {
                    // Only an empty settings table reaches this branch. A present but disabled set
                    // is handled above with its own message.
                    m_LogInfo.Description = "源账套不是有效的KIS账套,不能升级!";
                    m_LogInfo.Type = LogType.ErrorNote;
                    m_LogInfo.FailStatus = OnFailStauts.Failuer;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                // The catch uses its own message prefix, so an error entry can be told apart from
                // the two rule-based failure texts above.
                m_LogInfo.TableName = "账套状态检查";
                m_LogInfo.Description = "账套状态检查,出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }

        /// <summary>
        /// 账套当前期间凭证检查：
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisCurPeriodVch(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;
            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();

            try
            {
                //查看账套中的数据信息
                string sqlText = "";
                sqlText = "Select * from KIS_GLPref";
                // The settings row is needed here only for the current period number used in the
                // voucher query.
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "账套当前期间凭证检查";
                if (dataTable.Rows.Count > 0)
                {
                    // int.Parse throws on a null or non-numeric value, and the catch turns that
                    // into an error entry rather than a pass.
                    int currentYear = int.Parse(dataTable.Rows[0]["FCurrYear"].ToString());
                    int currentPeriod = int.Parse(dataTable.Rows[0]["FCurrPeriod"].ToString());
                    // The concatenated value is always a plain integer. For FCurrPeriod 5 the
                    // filter reads FPeriod=5, and vouchers of period 5 match whatever their year.
                    // NULL posted and deleted flags count as 0, meaning unposted and not deleted.
                    sqlText = "select * from KIS_GlVCH where isnull(FPosted,0)=0 and isnull(FDeleted,0)=0 and FPeriod=" + currentPeriod.ToString();
                    dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);
                    // A single unposted, undeleted voucher in that period is enough to fail the
                    // check.
                    if (dataTable.Rows.Count > 0)
                    {
                        m_LogInfo.Description = "当前期间存在未过账的凭证，不能升级";
                        m_LogInfo.Type = LogType.ErrorNote;
                        m_LogInfo.FailStatus = OnFailStauts.Failuer;
                    }
                    else
                    {
                        m_LogInfo.Description = "账套当前期间凭证检查通过!";
                        m_LogInfo.Type = LogType.SucceedNote;
                    }
                }
                else
                {
                    m_LogInfo.Description = "源账套不是有效的KIS账套,不能升级!";
                    m_LogInfo.Type = LogType.ErrorNote;
                    m_LogInfo.FailStatus = OnFailStauts.Failuer;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "账套当前期间凭证检查";
                m_LogInfo.Description = "账套当前期间凭证检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }

        }

        /// <summary>
        /// 账套当前期间现金模块检查：
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisCurPeriodCN(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            try
            {
                //查看账套中的数据信息
                string sqlText = "";
                sqlText = "Select * from KIS_GLPref";
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "账套当前期间现金模块检查";
                if (dataTable.Rows.Count > 0)
                {
                    int currentYear = int.Parse(dataTable.Rows[0]["FCurrYear"].ToString());
                    int currentPeriod = int.Parse(dataTable.Rows[0]["FCurrPeriod"].ToString());
                    // Cash journal rows of the current period with FBeenClosed equal to 0 block
                    // the upgrade. Rows whose FBeenClosed is NULL do not satisfy =0 in SQL and are
                    // ignored.
                    sqlText = "select * from KIS_TRCashJnl where fperiod=" + currentPeriod.ToString() + "  and FBeenClosed=0";
                    dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);
                    if (dataTable.Rows.Count > 0)
                    {
                        m_LogInfo.Description = "现金日记账存在未扎账的记录，不能升级";
                        m_LogInfo.Type = LogType.ErrorNote;
                        m_LogInfo.FailStatus = OnFailStauts.Failuer;
                    }
                    // This query runs even when the cash query already failed; a bank failure then
                    // replaces the cash message.
                    sqlText = "select * from KIS_TRBankJnl where fperiod=" + currentPeriod.ToString() + "  and FBeenClosed=0";
                    // dataTable is reused, so the cash result is no longer available after this
                    // line. Only the LogInfo fields keep track of it.
                    dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);
                    if (dataTable.Rows.Count > 0)
                    {
                        m_LogInfo.Description = "银行日记账存在未扎账的记录，不能升级";
                        m_LogInfo.Type = LogType.ErrorNote;
                        m_LogInfo.FailStatus = OnFailStauts.Failuer;
                    }
                    // The success text is set only when Description still equals the empty string.
                    // The two blocks above leave it unchanged when both queries return no rows.
                    if (m_LogInfo.Description == "")
                    {
                        m_LogInfo.Description = "账套当前期间现金模块检查通过!";
                        m_LogInfo.Type = LogType.SucceedNote;
                    }

                }
                else
                {
                    // Only an empty settings table reaches this branch. The journal queries are
                    // skipped entirely.
                    m_LogInfo.Description = "源账套不是有效的KIS账套,不能升级!";
                    m_LogInfo.Type = LogType.ErrorNote;
                    m_LogInfo.FailStatus = OnFailStauts.Failuer;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "账套当前期间现金模块检查";
                m_LogInfo.Description = "账套当前期间现金模块检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }

        }
        /// <summary>
        /// 账套当前期间业务系统检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisCurPeriodTrans(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            try
            {
                //查看账套中的数据信息
                string sqlText = "";
                sqlText = "Select * from KIS_GLPref";
                // As in the voucher check, only the current period is taken from the settings row.
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "账套当前期间业务系统检查";
                if (dataTable.Rows.Count > 0)
                {
                    int currentYear = int.Parse(dataTable.Rows[0]["FCurrYear"].ToString());
                    int currentPeriod = int.Parse(dataTable.Rows[0]["FCurrPeriod"].ToString());
                    // Each branch selects only FPosted, which is 0 in every row it returns, and
                    // UNION drops duplicates. So the result holds one row when any of the three
                    // tables has an unposted document, and none otherwise. month(FDate) is
                    // compared with the period number: for FCurrPeriod 3, every document dated in
                    // March of any year matches.
                    sqlText = "select FPosted from KIS_ICBill where FPosted=0 and month(FDate)=" + currentPeriod.ToString() + "Union " + "select FPosted from KIS_ICInvoice where FPosted=0 and month(FDate)=" + currentPeriod.ToString() + "Union " + "select FPosted from KIS_ICVch where FPosted=0  and month(FDate)=" + currentPeriod.ToString();
                    dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);
                    // Row count is the whole test, so which of the three tables held the unposted
                    // document is not reported.
                    if (dataTable.Rows.Count > 0)
                    {
                        m_LogInfo.Description = "当前期间存在未过账业务系统的单据，不能升级";
                        m_LogInfo.Type = LogType.ErrorNote;
                        m_LogInfo.FailStatus = OnFailStauts.Failuer;
                    }
                    else
                    {
                        m_LogInfo.Description = "账套当前期间业务系统检查通过!";
                        m_LogInfo.Type = LogType.SucceedNote;
                    }

                }
                else
                {
                    m_LogInfo.Description = "源账套不是有效的KIS账套,不能升级!";
                    m_LogInfo.Type = LogType.ErrorNote;
                    m_LogInfo.FailStatus = OnFailStauts.Failuer;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "账套当前期间业务系统检查";
                m_LogInfo.Description = "账套当前期间业务系统检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }

        }

        /// <summary>
        /// 账套当前期间固定资产检查：
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisCurPeriodFa(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();

            try
            {
                //查看账套中的数据信息
                string sqlText = "";
                sqlText = "Select * from KIS_GLPref";
                // The settings row supplies the current period used by both parts of this check.
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "账套当前期间固定资产检查";
                if (dataTable.Rows.Count > 0)
                {
                    int currentYear = int.Parse(dataTable.Rows[0]["FCurrYear"].ToString());
                    int currentPeriod = int.Parse(dataTable.Rows[0]["FCurrPeriod"].ToString());

                    // A settings row with FDeprMade equal to 1 passes the depreciation part
                    // directly, without counting cards.
                    sqlText = "Select FDeprMade  From KIS_GLPref where FDeprMade  =1";
                    dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                    //检查当前是否录入折旧凭证
                    if (dataTable.Rows.Count > 0)
                    {
                        // A pass here is provisional. The later-period query below can still
                        // replace it with a failure.
                        m_LogInfo.Description = "账套当前期间固定资产检查通过!";
                        m_LogInfo.Type = LogType.SucceedNote;
                    }
                    else
                    {
                        // Counts current-period cards that are posted, not status 5, and use a
                        // depreciation method other than 0. The count applies only while no
                        // FD-module voucher exists for the period. Statuses 2 and 3 count only
                        // when FIsXQYVer is nonzero and FGroupID is not 1. Statuses 1 and 4, or
                        // group 1, always count. count(*) always returns one row, so Rows[0]
                        // exists even when nothing matches.
                        sqlText = " Select count(*)  From Kis_FABal   Where FPeriod =(select FCurrPeriod from kis_glpref)   and (/*未入账及已退役的固定资产不需计提折旧;融资性租出的固定资产不需计提折旧*/not (FPost<>1 or FStatus=5))   and ((((FStatus = 2 Or FStatus = 3)  and  (Select FIsXQYVer from kis_GLPref )<>0) And FGroupID <> 1)   or (/*使用中、经营性租出的固定资产或房屋建筑物需要计提折旧*/FStatus = 1 Or FStatus = 4 Or FGroupID = 1) )  and (not exists(select * from kis_GLVch where  FPeriod = (select FCurrPeriod from kis_glpref) and fmodule='FD'))  and fdeprmethod<>0 ";
                        dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);
                        // The count is compared as text. Any value other than 0, for example 3,
                        // fails the check.
                        if (dataTable.Rows[0][0].ToString() != "0")
                        {
                            //判断固定资产期初折旧
                            m_LogInfo.Description = "当前期间固定资产有卡片需要计提折旧";
                            m_LogInfo.Type = LogType.ErrorNote;
                            m_LogInfo.FailStatus = OnFailStauts.Failuer;
                        }
                        else
                        {
                            m_LogInfo.Description = "账套当前期间固定资产检查通过!";
                            m_LogInfo.Type = LogType.SucceedNote;
                        }
                    }

                    // Runs whatever the depreciation result was. A card voucher in any period
                    // after the current one replaces the earlier description with a failure; for
                    // example, FCurrPeriod 4 and a kis_FAVch row with FPeriod 5.
                    sqlText = "select 1 from kis_FAVch where FPeriod>" + currentPeriod.ToString();
                    dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);
                    if (dataTable.Rows.Count > 0)
                    {
                        m_LogInfo.Description = "存在以后期间的固定资产卡片,不能升级";
                        m_LogInfo.Type = LogType.ErrorNote;
                        m_LogInfo.FailStatus = OnFailStauts.Failuer;
                    }
                    else
                    {
                        if (m_LogInfo.Description == "")
                        {
                            m_LogInfo.Description = "账套当前期间固定资产检查通过!";
                            m_LogInfo.Type = LogType.SucceedNote;
                        }
                    }

                }
                else
                {
                    // Only an empty settings table reaches this branch. Neither fixed-asset query
                    // runs.
                    m_LogInfo.Description = "源账套不是有效的KIS账套,不能升级!";
                    m_LogInfo.Type = LogType.ErrorNote;
                    m_LogInfo.FailStatus = OnFailStauts.Failuer;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                // An exception in any of the three queries lands here, including one raised after
                // the depreciation part had already written a pass.
                m_LogInfo.TableName = "账套当前期间固定资产检查";
                m_LogInfo.Description = "账套当前期间固定资产检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }

        /// <summary>
        /// 检查账套使用的模块
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisModule(string StrConnectFrom, string StrConnectTo, string StrLogFilePath,string FModule)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "模块检查";
            //启用模块整理成表格
            DataTable dtHead = new DataTable();
            try
            {
                //查看账套中的数据信息
                string sqlText = "";
                sqlText = "Select * from KIS_GLPref";
                // The settings row supplies both the enablement flags and the period fields shown
                // in the module table.
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "账套模块使用情况检查";

                // The report table has three text columns: module name, start period and current
                // period. Each period is formatted as year, 年, period, 期.
                dtHead.Columns.Add(new DataColumn("使用模块名称", typeof(System.String)));
                dtHead.Columns.Add(new DataColumn("启用期间", typeof(System.String)));
                dtHead.Columns.Add(new DataColumn("当前期间", typeof(System.String)));

                if (dataTable.Rows.Count > 0)
                {
                    // Uses the same enablement rule as CheckKisState. A disabled set fails before
                    // anything is exported.
                    if (FModule == "1" && dataTable.Rows[0]["FClosed"].ToString() != "True" || FModule == "2" && dataTable.Rows[0]["FICClosed"].ToString() != "True" || FModule == "3" && dataTable.Rows[0]["FClosed"].ToString() != "True" && dataTable.Rows[0]["FICClosed"].ToString() != "True")
                    {
                        m_LogInfo.Description = "KIS账套未启用，不能升级！";
                        m_LogInfo.Type = LogType.ErrorNote;
                        m_LogInfo.FailStatus = OnFailStauts.Failuer;
                    }
                    else
                    {
                        // FProgramVersion selects which module list is written. Values 15 and 22
                        // add seven rows, 1 adds five, and 31 adds five others. Any other value
                        // exports a table with headers and no rows, and still reports success.
                        if (dataTable.Rows[0]["FProgramVersion"].ToString() == "15" || dataTable.Rows[0]["FProgramVersion"].ToString() == "22")
                        {
                            // Every row in these first two branches repeats the same GL start and
                            // current periods. For example, start period 1 and current period 6
                            // give the cells Y年1期 and Y年6期.
                            dtHead.Rows.Add(new string[] { "基础资料", dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期", dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "账务处理", dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期", dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "固定资产", dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期", dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "工资管理", dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期", dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "往来管理", dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期", dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "报表与分析", dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期", dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "出纳管理", dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期", dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" });
                        }
                        if (dataTable.Rows[0]["FProgramVersion"].ToString() == "1")
                        {
                            dtHead.Rows.Add(new string[] { "基础资料", dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期", dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "账务处理", dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期", dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "往来管理", dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期", dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "报表与分析", dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期", dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "出纳管理", dataTable.Rows[0]["FStartYear"].ToString() + "年" + dataTable.Rows[0]["FStartPeriod"].ToString() + "期", dataTable.Rows[0]["FCurrYear"].ToString() + "年" + dataTable.Rows[0]["FCurrPeriod"].ToString() + "期" });
                        }
                        if (dataTable.Rows[0]["FProgramVersion"].ToString() == "31")
                        {
                            // The 31 branch reads the FIC start and current fields instead of the
                            // GL fields used by the branches above.
                            dtHead.Rows.Add(new string[] { "基础资料", dataTable.Rows[0]["FICStartYear"].ToString() + "年" + dataTable.Rows[0]["FICStartPeriod"].ToString() + "期", dataTable.Rows[0]["FICCurrYear"].ToString() + "年" + dataTable.Rows[0]["FICCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "采购管理", dataTable.Rows[0]["FICStartYear"].ToString() + "年" + dataTable.Rows[0]["FICStartPeriod"].ToString() + "期", dataTable.Rows[0]["FICCurrYear"].ToString() + "年" + dataTable.Rows[0]["FICCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "销售管理", dataTable.Rows[0]["FICStartYear"].ToString() + "年" + dataTable.Rows[0]["FICStartPeriod"].ToString() + "期", dataTable.Rows[0]["FICCurrYear"].ToString() + "年" + dataTable.Rows[0]["FICCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "仓存管理", dataTable.Rows[0]["FICStartYear"].ToString() + "年" + dataTable.Rows[0]["FICStartPeriod"].ToString() + "期", dataTable.Rows[0]["FICCurrYear"].ToString() + "年" + dataTable.Rows[0]["FICCurrPeriod"].ToString() + "期" });
                            dtHead.Rows.Add(new string[] { "存货核算", dataTable.Rows[0]["FICStartYear"].ToString() + "年" + dataTable.Rows[0]["FICStartPeriod"].ToString() + "期", dataTable.Rows[0]["FICCurrYear"].ToString() + "年" + dataTable.Rows[0]["FICCurrPeriod"].ToString() + "期" });
                        }
                        // The spreadsheet is written before the description is set. If the export
                        // fails, the check ends in the catch with an error entry instead of a
                        // success.
                        LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dtHead);
                        // StrLogFilePath is quoted in the message as the place to look, while
                        // LogFile keeps the spreadsheet name separately.
                        m_LogInfo.Description = "账套模块使用情况检查通过，具体数据见:" + StrLogFilePath;
                        m_LogInfo.Type = LogType.SucceedNote;
                        m_LogInfo.LogFile = N_StrLogFileName;
                    }
                }
                else
                {
                    m_LogInfo.Description = "源账套不是有效的KIS账套,不能升级!";
                    m_LogInfo.Type = LogType.ErrorNote;
                    m_LogInfo.FailStatus = OnFailStauts.Failuer;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "账套模块使用情况检查";
                m_LogInfo.Description = "账套模块使用情况检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }
        /// <summary>
        /// 账套套打使用检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisNote(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "套打设置";
            DataTable dtHead = new DataTable();
            try
            {
                //套打使用情况
                string sqlText = "select t1.FNoteType 使用套打的单据,t.FName 套打文件名称 from KIS_GLNoteType t1 inner join KIS_GLNoteFile  t on t.FNoteType=t1.FID and t.FID=t1.FNotePrintID where finuse<>0";
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "账套套打使用情况检查";
                // Finding in-use print files is still a success. The check only informs, and its
                // message states that these files are not carried into the upgrade.
                if (dataTable.Rows.Count > 0)
                {
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    m_LogInfo.Description = "账套套打使用情况检查完毕，因K3的套打设置与KIS完全不同，套打文件全部不处理升级.具体使用套打的单据见：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "账套套打使用情况检查完毕，没有使用套打的单据";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                // This label differs slightly from the one set in the try, so error entries and
                // normal entries of this check carry different table names.
                m_LogInfo.TableName = "账套套打使用检查";
                m_LogInfo.Description = "账套套打使用检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }
        /// <summary>
        /// 现金期初余额检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisCashBegBal(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "现金期初余额的检查";
            try
            {
                string sqlText = "";

                // Joining KIS_GLPref on FPeriod<=FStartPeriod keeps balance rows up to and
                // including the start period, one output row per journal-balance row. With start
                // period 3, rows of periods 1, 2 and 3 appear. Only accounts flagged FIsCash=1
                // with a known currency appear, because both joins are inner.
                sqlText = "select t1.FAcctName 科目代码名称,t2.FCyName 币别,t.FbegBal 期初余额 "
                    + " from  KIS_TRBankJnlBal t "
                    + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID and t1.FIsCash=1 "
                    + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID "
                    + " inner join KIS_GLPref T3 on  t.FPeriod<=t3.FStartPeriod"
                    + " ";

                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "现金期初余额检查：";
                // Both outcomes are successes; an empty result only changes the wording and skips
                // the export.
                if (dataTable.Rows.Count > 0)
                {
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    m_LogInfo.Description = "现金期初余额检查通过，结果请查看：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "现金期初余额检查通过，没有期初余额记录";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                dataTable.Dispose();
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "现金期初余额检查";
                m_LogInfo.Description = "现金期初余额检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }
        
        /// <summary>
        /// 银行期初余额检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisBankBegBal(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "银行期初余额的检查";
            try
            {
                string sqlText = "";
                // Works per bank account (FBank=1) and currency, with NULLs taken as 0. The
                // adjusted deposit balance is the opening balance plus open C notes minus open D
                // notes. The adjusted statement balance is the statement opening plus open journal
                // debits minus open journal credits. Open means FBeenClosed is 0. Example: opening
                // 1000, C notes 200 and D notes 50 give 1150. t4, t5 and t6 are grouped by period
                // and joined on FPeriod<=start, so each open period group up to the start joins
                // separately.
                sqlText = "select t1.FAcctName 科目代码名称,t2.FCyName 币别,t.FbegBal 银行存款期初余额,t6.FAmount '企业未达账-加:银收企未收',t5.FAmount '企业未达账-减:银付企未付',isnull(t.FBegBal,0)+isnull(t6.FAmount,0)-isnull(t5.FAmount,0) 银行存款期初调整后余额,"
                + " t7.FBegBal 银行对账单期初余额,  t4.Fdebit '银行未达账-加:企收银未收',t4.FCredit '银行未达账-减:企付银未付',isnull(t7.FBegBal,0)+isnull(t4.FDebit,0)-isnull(t4.FCredit,0) 银行对账单期初调整后余额"
                + " from  KIS_TRBankJnlBal t  "
                + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID and t1.FBank=1  "
                + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID "
                + " inner join KIS_GLPref T3 on    t.FPeriod<=t3.FStartPeriod  "
                + " left Join KIS_TRBankChkBal t7 on t.FAcctID=t7.FAcctID and t.FCyid=t7.FCyID and t.FPeriod=t7.FPeriod "
                + " left  join (select FAcctID,FPeriod,FCyID,sum(FCredit) FCredit,Sum(FDebit) FDebit from KIS_TRBankJnl where FBeenClosed=0 group by FAcctId,FPeriod,FCyID) t4 on t.FAcctID=t4.FAcctID and t4.FPeriod<=t3.FStartPeriod  and t.FCyID=t4.FCyID"
                + " left  join (select FAcctID,FPeriod, FCyID,sum(FAmount) FAmount from KIS_TRBankChkNote where FBeenClosed=0 and FDC='D' group by FAcctId,FPeriod,FCyID) t5 on t.FAcctID=t5.FAcctID and t5.FPeriod<=t3.FStartPeriod and t.FCyID=t5.FCyID"
                + " left  join (select FAcctID,FPeriod,FCyID, sum(FAmount) FAmount from KIS_TRBankChkNote where FBeenClosed=0 and FDC='C' group by FAcctId,FPeriod,FCyID) t6 on t.FAcctID=t6.FAcctID and t6.FPeriod<=t3.FStartPeriod and t.FCyID=t6.FCyID"
                + "";


                // All arithmetic happens in SQL. The C# side only checks for rows and exports them
                // unchanged.
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "银行期初余额检查：";
                if (dataTable.Rows.Count > 0)
                {
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    m_LogInfo.Description = "银行期初余额检查通过，结果请查看：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "银行期初余额检查通过，没有期初余额记录";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                dataTable.Dispose();
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "银行期初余额检查";
                m_LogInfo.Description = "银行期初余额检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }

        /// <summary>
        /// 现金流量表的数据检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisCF(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "现金流量表的数据检查";
            DataTable dtHead = new DataTable();
            try
            {
                //是否存在表体
                string sqlText = " Select 1 from sysobjects where name='KIS_T_CFSet'and xtype='U'";
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "现金数量表的数据检查";
                if (dataTable.Rows.Count > 0)
                {
                    // Scheme id, caption and last-change time are listed under Chinese aliases for
                    // the spreadsheet.
                    sqlText = "select FID 方案号,FCaption 方案名称,FLastTime 创建日期 from KIS_T_CFSet";
                    dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);
                    
                    // Exports even when the table exists but holds no rows. The message still
                    // states that the data will be upgraded.
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    m_LogInfo.Description = "现金数量表的数据检查完毕，KIS现金流量表数据将升级到K3V10.3财务会计－现金流量表系统,具体数据见：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "账套不存在现金流量方案";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "现金数量表的数据检查";
                m_LogInfo.Description = "现金数量表的数据检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }

        #endregion

        #region 人力资源

        /// <summary>
        /// 工资项目检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisPaItem(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "工资项目检查";
            DataTable dtHead = new DataTable();
            try
            {
                string sqlText = "select FItemName 工资项目名称 from KIS_PaItem";
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "工资项目检查";
                if (dataTable.Rows.Count > 0)
                {
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    // The row count is spliced into the text. This success path also sets
                    // FailStatus to AlreadyFix, while the other listing checks leave FailStatus
                    // untouched when they succeed.
                    m_LogInfo.Description = "工资项目检查完成共有,特此说明：1)升级后将自动在升级账套中添加工资类别“KIS升级专用”，所有KIS数据升级到此方案;2)由于KIS与K3工资项目数据类型不一样，升级时需要手工指定工资项目数据类型。" + dataTable.Rows.Count.ToString() + "个工资项目，具体具体工资项目见：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.FailStatus = OnFailStauts.AlreadyFix;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "工资项目检查完毕，没有工资项目";
                    m_LogInfo.Type = LogType.SucceedNote;
                    // The empty case also sets AlreadyFix, so both outcomes of this check carry
                    // that status.
                    m_LogInfo.FailStatus = OnFailStauts.AlreadyFix;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "工资项目检查";
                m_LogInfo.Description = "工资项目检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }
        /// <summary>
        /// 工资计算公式数据检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisPaFormula(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "工资计算公式数据检查";
            DataTable dtHead = new DataTable();
            try
            {
                // Each formula is one row, and the count in the message comes from the same table
                // that is exported.
                string sqlText = "select FFormula 工资计算公式 from KIS_Paformula";
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "工资计算公式数据检查";
                if (dataTable.Rows.Count > 0)
                {
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    m_LogInfo.Description = "工资计算公式数据检查完成共有" + dataTable.Rows.Count.ToString() + "个工资公式，具体具体工资项目见：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "工资计算公式数据检查完毕，没有工资计算公式";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "工资计算公式数据检查";
                m_LogInfo.Description = "工资计算公式数据检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }
        /// <summary>
        /// 工资历史数据检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisPaData(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "工资历史数据检查";
            DataTable dtHead = new DataTable();
            try
            {

                string sqlText = "";
                // Only pay items whose FEmpField is empty or NULL become columns. Their names
                // serve both as column headers and as the lookup keys for values below.
                sqlText = "select * from Kis_PaItem where  isnull(FEmpField,'')=''";
                DataTable dataTable1 = OperateData.GetDataTable(N_KdConFrom, sqlText);


                m_LogInfo.TableName = "工资历史数据检查";
                if (dataTable1.Rows.Count > 0)
                {
                    // The first three slots hold employee code, name and period, so item i of
                    // strColumnName lands in slot i+3 of each output row.
                    dtHead.Columns.Add(new DataColumn("职员代码", typeof(System.String)));
                    dtHead.Columns.Add(new DataColumn("职员名称", typeof(System.String)));
                    dtHead.Columns.Add(new DataColumn("期间", typeof(System.String)));
                    string[] strColumnName = new string[dataTable1.Rows.Count];
                    for (int i = 0; i < dataTable1.Rows.Count; i++)
                    {
                        // DataColumnCollection rejects a second column with the same name. Two
                        // such items sharing a name, or an item named like one of the three fixed
                        // columns, therefore throws and ends in the catch.
                        dtHead.Columns.Add(new DataColumn(dataTable1.Rows[i]["FItemName"].ToString(), typeof(System.String)));
                        strColumnName[i] = dataTable1.Rows[i]["FItemName"].ToString();
                    }
                    // Distinct employee ids that have any pay data. Each one is queried on its
                    // own, one round trip per employee.
                    sqlText = "select Distinct FEmpId from Kis_Padata";
                    dataTable1 = OperateData.GetDataTable(N_KdConFrom, sqlText);
                    if (dataTable1.Rows.Count > 0)
                    {
                        // stringNewRow is a single buffer reused for every output row. Rows.Add
                        // copies its values into a new DataRow, so clearing and refilling the
                        // buffer afterwards leaves rows already added unchanged.
                        string[] stringNewRow = new string[strColumnName.Length + 3];
                        // temPeriod holds the period of the row being filled, and 0 means no row
                        // is pending.
                        string temPeriod = "0";
                        for (int m = 0; m < dataTable1.Rows.Count; m++)
                        {
                            // Pushes the last period row of the previous employee before the
                            // buffer is reused. On the first pass nothing is pending.
                            if (temPeriod != "0")
                            {
                                dtHead.Rows.Add(stringNewRow);
                            }
                            // Rows come back sorted by period, then item, and the grouping below
                            // relies on that order: a change of period means the current row is
                            // complete. FIsPayrollData 0 takes the text value, 1 converts the
                            // number to text, and other values give NULL. Quotes in the id are
                            // doubled so the value stays inside the SQL literal.
                            sqlText = "select t1.FObjID,t1.FObjName,t.FPeriod,t2.FItemName,Case t2.FIsPayrollData when 0 then FDataText when 1 then convert(nvarchar(100),FData) end FData " +
                                " from Kis_Padata t inner join KIS_GlObj t1 on t.FClsID=t1.FClsID and t.FEmpID=t1.FObjID " +
                                " inner join KIS_PaItem t2 on t2.FItemID=t.FItemID where FEmpID= '" + dataTable1.Rows[m][0].ToString().Replace("'", "''") + "' " +
                                " order by FEmpID,t.FPeriod ,t.FItemID";

                            DataTable dataTable2 = OperateData.GetDataTable(N_KdConFrom, sqlText);
                            // Reset after the push above, so the first row of this employee opens
                            // a fresh output row and does not add a half-built one.
                            temPeriod = "0";
                            if (dataTable2.Rows.Count > 0)
                            {
                                for (int j = 0; j < dataTable2.Rows.Count; j++)
                                {
                                    // On a new period, the finished row is pushed, the buffer is
                                    // blanked, and a row for this period is started with code,
                                    // name and period.
                                    if (temPeriod != dataTable2.Rows[j]["FPeriod"].ToString())
                                    {
                                        if (temPeriod != "0")
                                        {
                                            dtHead.Rows.Add(stringNewRow);
                                        }
                                        for (int k = 0; k < stringNewRow.Length; k++)
                                        {
                                            stringNewRow[k] = "";
                                        }
                                        stringNewRow[0] = dataTable2.Rows[j]["FObjID"].ToString();
                                        stringNewRow[1] = dataTable2.Rows[j]["FObjName"].ToString();
                                        stringNewRow[2] = dataTable2.Rows[j]["FPeriod"].ToString();
                                        temPeriod = dataTable2.Rows[j]["FPeriod"].ToString();
                                        // Puts the value under the column whose name matches the
                                        // item. An item with no matching column, such as one with
                                        // FEmpField set, is dropped. Example: with items A and B,
                                        // the rows (1,A,10), (1,B,20) and (2,A,30) give
                                        // [id,name,1,10,20] and [id,name,2,30,blank].
                                        for (int i = 0; i < strColumnName.Length; i++)
                                        {
                                            if (strColumnName[i].ToString() == dataTable2.Rows[j]["FItemName"].ToString())
                                            {
                                                stringNewRow[i + 3] = dataTable2.Rows[j]["FData"].ToString();
                                                break;
                                            }

                                        }

                                    }
                                    else
                                    {
                                        // Same period as the previous row: another item value is
                                        // filled into the row already open.
                                        for (int i = 0; i < strColumnName.Length; i++)
                                        {
                                            if (strColumnName[i].ToString() == dataTable2.Rows[j]["FItemName"].ToString())
                                            {
                                                stringNewRow[i + 3] = dataTable2.Rows[j]["FData"].ToString();
                                                break;
                                            }

                                        }
                                    }

                                }

                            }
                        }
                        // The last employee's final period row is only added here, after the loop.
                        // Without this push it would be lost.
                        if (temPeriod != "0")
                        {
                            dtHead.Rows.Add(stringNewRow);
                        }
                        // Export happens before the message is set, so a failing export reports an
                        // error instead of a pass.
                        LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dtHead);
                        m_LogInfo.Description = "工资项目历史数据检查通过，具体项目历史数据见:" + StrLogFilePath;
                        m_LogInfo.Type = LogType.SucceedNote;
                        m_LogInfo.LogFile = N_StrLogFileName;
                    }
                    else
                    {
                        // Items exist but no employee has pay data, so nothing is exported.
                        m_LogInfo.Description = "工资历史数据检查通过，账套中没工资历史数据";
                        m_LogInfo.Type = LogType.SucceedNote;
                    }
                }
                else
                {
                    // No qualifying items at all is reported as a success without exporting
                    // anything.
                    m_LogInfo.Description = "工资没有自定义项目数据";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "工资历史数据检查";
                m_LogInfo.Description = "工资历史数据检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }
        /// <summary>
        /// 工资费用分配历史数据检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisPaTrans(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "工资费用分配历史数据";
            DataTable dtHead = new DataTable();
            try
            {

                string sqlText = "";
                // Totals FData per expense account across all periods. An account without a
                // KIS_GLAcct row is dropped by the inner join.
                sqlText = "select t.FAcctID 费用科目代码,t1.FAcctName 费用科目名称,sum(FData) 金额 "
                    + " from KIS_PaTrans t inner join KIS_GLAcct  t1  on t.FAcctID=t1.FAcctID"
                    + " group by t.FAcctID,t1.FAcctName"
                    + "";

                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);
                m_LogInfo.TableName = "工资费用分配历史数据";
                if (dataTable.Rows.Count > 0)
                {
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    m_LogInfo.Description = "工资费用分配历史数据检查完毕，具体工资费用分配历史数据见：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "工资费用分配历史数据检查完毕，没有工资费用分配历史数据";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "工资费用分配历史数据检查";
                m_LogInfo.Description = "工资费用分配历史数据检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }
        #endregion

        #region 总帐
        /// <summary>
        /// 往来业务数据检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisTrans(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "往来业务数据检查";
            DataTable dtHead = new DataTable();

            try
            {

                string sqlText = "";
                // Missing names are filled with a space, so after joining with '-' the two replace
                // calls strip the empty slots. Example: customer C, no department, no employee and
                // other O give 'C- - -O', which becomes 'C-O' once ' -' is removed. A lone
                // department D gives ' -D- - ', then 'D- ', then 'D'. The voucher number is FGroup
                // followed by FNum as text.
                sqlText = "select t1.FAcctName 会计科目,t.fcyid 币别 ,replace(replace(isnull(t2.FObjName,' ')+'-'+ isnull(t3.FObjName, ' ')+'-'+isnull(t4.FObjName,' ')+'-'+isnull(t5.FObjName,' '),' -',''),'- ','') 核算项目,FTransID 业务编号, FDate 日期,isnull(t.FGroup,'')+convert(NvarChar(8),t.FNum) 凭证字号,FQty 数量,FDebit 借方,FCredit 贷方,FBal '余额(贷-)' "
                + " from kis_Gltrans t inner join KIS_glAcct t1 on t.FAcctID=t1.FAcctID "
                + " left join KIS_GlObj t2 on t.FCustId=t2.FObjID and t2.FObjID<>'*' and t2.FClsID=1 "
                + " left join KIS_GLObj t3 on t.FDeptId=t3.FObjID and t3.FObjID<>'*' and t3.FClsID=2 "
                + " left join KIS_GlObj t4 on t.FEmplID=t4.FObjID and t4.FObjID<>'*' and t4.FClsID=3 "
                + " left  join KIS_GLObj t5 on T.FObjId=t5.FObjID and t.FClsID=T5.FClsID and t5.FObjID<>'*'"
                + "";


                // Each of the first three object joins pairs one id column with a fixed FClsID and
                // skips the '*' id. The fourth join uses the row's own FClsID, and all four are
                // left joins, so a transaction is listed even when no name is found.
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "往来业务数据检查";
                if (dataTable.Rows.Count > 0)
                {
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    m_LogInfo.Description = "往来业务数据检查完毕，具体往来业务数据见：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "往来业务数据检查完毕，没有往来业务数据";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "往来业务数据检查";
                m_LogInfo.Description = "往来业务数据检查：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }
        /// <summary>
        /// 报表数据检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisRpt(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "报表数据检查";
            DataTable dtHead = new DataTable();
            try
            {

                string sqlText = "";
                // Only report names are listed. The count in the message is the number of rows in
                // KIS_GLRPT.
                sqlText = "select FRptName 报表名称 from KIS_GLRPT";

                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);
                m_LogInfo.TableName = "报表数据检查";
                if (dataTable.Rows.Count > 0)
                {
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    m_LogInfo.Description = "报表数据检查完毕共有" + dataTable.Rows.Count.ToString() + "张报表，具体报表数据见：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "报表数据检查完毕，没有报表数据";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "报表数据检查";
                m_LogInfo.Description = "报表数据检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }



        #endregion

        #region 出纳

        #region 报表


        /// <summary>
        /// 现金科目余额检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisCashBal(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "现金科目余额的检查";
            try
            {

                //将现金银行重新设定
                string sqlText = "";
                // Writes to the source database before reading it. It clears FBank on accounts
                // flagged as both cash and bank. It then flags every account whose id starts with
                // the settings FCashAc as cash, and those starting with FBankAc as bank. The bank
                // update runs last, so an account matching both prefixes ends as bank. Example:
                // FCashAc 1001 matches 1001 and 100101.
                sqlText = " Update KIs_GLAcct "
                 + " Set FBank=0 Where FIsCash=1 and FBank=1 "
                 + " Update KIs_GLAcct Set FIsCash=1,FBank=0 Where FAcctID like (select FCashAc from Kis_glpref) +'%' "
                 + " Update KIs_GLAcct Set FIsCash=0,FBank=1 where FAcctID like (select FBankAc from Kis_glpref)+ '%'";
                // ExecuteSqlScript takes the raw connection string, while GetDataTable takes the
                // KDConnectionInfo. The flags set here decide which accounts the FIsCash=1 join
                // below returns.
                OperateData.ExecuteSqlScript(N_KdConFrom.ConnectionString, sqlText);
                // Balance is the start-period opening plus all cash journal debits minus all cash
                // journal credits, summed per account name and currency. 方向 reads 借方 above 0, 贷方
                // below and 平 at 0, and 余额 keeps its sign. Example: opening 500, debits 300 and
                // credits 100 give 700, 借方. Only accounts with a balance row at the start period
                // appear, because that subquery is the FROM source.
                sqlText = "select t1.FAcctName 科目代码名称,t2.FCyName 币别,sum(isnull(t4.FDebit,0)) 借方,sum(isnull(t4.FCredit,0)) 贷方, case when sum(isnull(FBegBal,0))+sum(isnull(t4.FDebit,0))-sum(isnull(t4.FCredit,0)) >0 then '借方' when sum(isnull(FBegBal,0))+sum(isnull(t4.FDebit,0))-sum(isnull(t4.FCredit,0)) <0 then '贷方'else '平' end 方向,sum(isnull(FBegBal,0))+sum(isnull(t4.FDebit,0))-sum(isnull(t4.FCredit,0)) 余额 "
                    + " from (select FAcctID,FCyId,sum(isnull(FBegBal,0)) FBegBal "
                    + " from KIS_TRBankJnlBal where FPeriod =(select FStartPeriod from  KIS_GLPref ) group by FAcctID,FCyid) t "
                    + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID and t1.FIsCash=1 "
                    + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID  "
                    + " left  join (select FAcctID,FCyId,sum(isnull(FCredit,0)) FCredit,Sum(isnull(FDebit,0)) FDebit from KIS_TRCashJnl "
                    + " group by FAcctId,FCyID) t4 on t.FAcctID=t4.FAcctID and t.FCyID=t4.FCyID "
                    + " Group by t1.FAcctName,t2.FCyName";

                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "现金科目余额检查：";
                if (dataTable.Rows.Count > 0)
                {
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    m_LogInfo.Description = "现金科目余额检查通过，结果请查看：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "现金科目余额检查通过，没有现金日记账记录";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                // Disposing frees the table only after the export, which has already consumed its
                // rows.
                dataTable.Dispose();
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "现金科目余额检查";
                m_LogInfo.Description = "现金科目余额检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }

        /// <summary>
        /// 银行科目余额检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisBankBal(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "银行科目余额检查";
            try
            {

                //将现金银行重新设定
                string sqlText = "";
                // Runs the same flag rewrite as the cash balance check. Whichever of the two runs
                // first, the source flags end in the same state before each one reads.
                sqlText = " Update KIs_GLAcct "
                 + " Set FBank=0 Where FIsCash=1 and FBank=1 "
                 + " Update KIs_GLAcct Set FIsCash=1,FBank=0 Where FAcctID like (select FCashAc from Kis_glpref) +'%' "
                 + " Update KIs_GLAcct Set FIsCash=0,FBank=1 where FAcctID like (select FBankAc from Kis_glpref)+ '%'";
                OperateData.ExecuteSqlScript(N_KdConFrom.ConnectionString, sqlText);

                // t4 sums every bank journal row, while t6 sums only rows before the start period.
                // The balance is opening minus pre-start debits plus pre-start credits plus all
                // debits minus all credits, which equals the opening plus the net movement from
                // the start period on. Example: opening 1000, pre-start D200 and C50, all D500 and
                // C150 give 1200, 借方. 余额 is the absolute value, so the sign appears only in 方向.
                sqlText = " select t1.FAcctName 科目代码名称,t2.FCyName 币别,sum(isnull(t4.FDebit,0)) 累计借方, sum(isnull(t4.FCredit,0)) 累计贷方,  "
                    + "  case when sum(isnull(fbegbal,0))-sum(isnull(t6.FDebit,0))+sum(isnull(t6.FCredit,0))+sum(isnull(t4.FDebit,0))-sum(isnull(t4.FCredit,0))>0 then '借方' "
                    + " when sum(isnull(fbegbal,0))-sum(isnull(t6.FDebit,0))+sum(isnull(t6.FCredit,0))+sum(isnull(t4.FDebit,0))-sum(isnull(t4.FCredit,0)) <0 then '贷方'else '平' end 方向, "
                    + " abs(sum(isnull(fbegbal,0))-sum(isnull(t6.FDebit,0))+sum(isnull(t6.FCredit,0))+sum(isnull(t4.FDebit,0))-sum(isnull(t4.FCredit,0))) 余额,sum(isnull(t4.Fdebit,0)) '银行未达账-加:企收银未收',sum(isnull(t4.FCredit,0)) '银行未达账-减:企付银未付' "
                    + " from (select FAcctID,FCyId,sum(isnull(FBegBal,0)) FBegBal from KIS_TRBankJnlBal where FPeriod =(select FStartPeriod from  KIS_GLPref ) group by FAcctID,FCyid) t "
                    + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID and t1.FBank=1 "
                    + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID "
                    + " left  join (select FAcctID,FCyId,sum(isnull(FCredit,0)) FCredit,Sum(isnull(FDebit,0)) FDebit from KIS_TRBankJnl "
                    + " group by FAcctId,FCyID) t4 on t.FAcctID=t4.FAcctID and t.FCyID=t4.FCyID "
                    + " left join (select FAcctID,FCyId,sum(isnull(FCredit,0)) FCredit,Sum(isnull(FDebit,0)) FDebit from KIS_TRBankJnl t where FPeriod <(select FStartPeriod from  KIS_GLPref ) "
                    + " group by FAcctId,FCyID) t6 on t.facctid=t6.facctid and t.Fcyid=t6.fcyid "
                    + " Group by t1.FAcctName,t2.FCyName";

                // Like the cash check, accounts without a journal-balance row at exactly the start
                // period do not appear, even when they have journal entries.
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "银行科目余额检查：";
                if (dataTable.Rows.Count > 0)
                {
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    m_LogInfo.Description = "银行科目余额检查通过，结果请查看：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "银行科目余额检查通过，没有银行日记账记录";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                dataTable.Dispose();
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "银行科目余额检查";
                m_LogInfo.Description = "银行科目余额检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }
        /// <summary>
        /// 银行对账单数据检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisBankNote(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;


            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "银行对账单数据检查";
            try
            {

                string sqlText = "";

                // The statement side uses the opposite sign: -opening - D before the start period
                // + C before it. The direction test and the value both add D - C for the whole
                // period range. Keep them together when editing.
                sqlText = " select t1.FAcctName 科目代码名称,t2.FCyName 币别,sum(isnull(t6.FAmount,0)) 累计借方, sum(isnull(t5.FAmount,0)) 累计贷方,"
                    + " case when -sum(isnull(fbegbal,0))-sum(isnull(t7.FAmount,0))+sum(isnull(t8.FAmount,0))+sum(isnull(t5.FAmount,0))-sum(isnull(t6.FAmount,0)) >0 then '借方' "
                    + " when -sum(isnull(fbegbal,0))-sum(isnull(t7.FAmount,0))+sum(isnull(t8.FAmount,0))+sum(isnull(t5.FAmount,0))-sum(isnull(t6.FAmount,0)) <0 then '贷方'else '平' end 方向, "
                    + " abs(-sum(isnull(fbegbal,0))-sum(isnull(t7.FAmount,0))+sum(isnull(t8.FAmount,0))+sum(isnull(t5.FAmount,0))-sum(isnull(t6.FAmount,0)) )余额 "
                    + " ,sum(isnull(t6.FAmount,0)) '企业未达账-加:银收企未收',sum(isnull(t5.FAmount,0)) '企业未达账-减:银付企未付' "
                    + " from (select FAcctID,FCyId,sum(isnull(FBegBal,0)) FBegBal from KIS_TRBankChkBal where FPeriod =(select FStartPeriod from  KIS_GLPref ) group by FAcctID,FCyid) t "
                    + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID and t1.FBank=1 "
                    + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID "
                    + " left  join (select FAcctID,FCyID, sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote where FDC='D' group by FAcctId,FCyID) t5 on t.FAcctID=t5.FAcctID "
                    + " and t5.FCyID=t.FCyID "
                    + " left  join (select FAcctID, FCyID,sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote where  FDC='C' group by FAcctId,FCyID) t6 on t.FAcctID=t6.FAcctID "
                    + " and t6.FCyID=t.FCyID "
                    + " left  join (select FAcctID,FCyID, sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote where FDC='D' and FPeriod <(select FStartPeriod from  KIS_GLPref )"
                    + "group by FAcctId,FCyID) t7 on t.FAcctID=t7.FAcctID "
                    + " and t7.FCyID=t.FCyID "
                    + " left  join (select FAcctID, FCyID,sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote where  FDC='C'"
                    + "and FPeriod <(select FStartPeriod from  KIS_GLPref ) group by FAcctId,FCyID) t8 on t.FAcctID=t8.FAcctID "
                    + " and t8.FCyID=t.FCyID "
                    + " Group by t1.FAcctName,t2.FCyName";
                // Worked case of the statement formula: opening 800, pre-start D 100 and C 40, all
                // D 300 and C 120 give −800−100+40+300−120 = −680, shown as 贷方 with 余额 680. The
                // 累计借方 column takes the C-note total (t6) and 累计贷方 the D-note total (t5), the same
                // values as the two 企业未达账 columns.
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "银行对账单数据检查：";
                if (dataTable.Rows.Count > 0)
                {
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    m_LogInfo.Description = "银行对账单数据检查通过，结果请查看：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "银行对账单数据检查通过，没有银行对账单数据记录";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                dataTable.Dispose();
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "银行对账单数据检查";
                m_LogInfo.Description = "银行对账单数据检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }
        /// <summary>
        /// 余额调节表检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisCnChkBal(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "余额调节表检查";
            try
            {

                string sqlText = "";
                // Builds the reconciliation per account name and currency from five parts. t is
                // the journal-side balance used by the bank balance check, and t1 the
                // statement-side balance used by the statement check. t2 and t3 are the unchecked
                // D and C statement notes, and t4 the unchecked journal debits and credits.
                // Unchecked means neither FAutochecked nor FChecked is 1. Parts are matched by
                // account name and currency name, not ids. Every part after t is a left join whose
                // missing values count as 0.
                sqlText = "select t.科目代码名称,t.币别,isnull(t.余额,0) 银行存款期初余额,isnull(t3.FAmount,0) '企业未达账-加:银收企未收', isnull(t2.FAmount,0) '企业未达账-减:银付企未付',isnull(t.余额,0)+isnull(t3.FAmount,0)-isnull(t2.FAmount,0)  银行存款调整后余额, "
                + " isnull(t1.余额,0) 银行对账单余额 ,isnull(t4.FDebit,0) '银行未达账-加:企收银未收' ,isnull(t4.FCredit,0) '银行未达账-减:企付银未付',isnull(t1.余额,0)+isnull(t4.FDebit,0)-isnull(t4.FCredit,0) 银行对账单调整后余额 "
                + " from "
                + " (select t1.FAcctName 科目代码名称,t2.FCyName 币别,abs(sum(isnull(fbegbal,0))-sum(isnull(t6.FDebit,0))+sum(isnull(t6.FCredit,0))+sum(isnull(t4.FDebit,0))-sum(isnull(t4.FCredit,0))) 余额, sum(isnull(t4.Fdebit,0)) '银行未达账-加:企收银未收',sum(isnull(t4.FCredit,0)) '银行未达账-减:企付银未付' "
                + " from (select FAcctID,FCyId,sum(isnull(FBegBal,0)) FBegBal from KIS_TRBankJnlBal where FPeriod =(select FStartPeriod from  KIS_GLPref ) group by FAcctID,FCyid) t"
                + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID and t1.FBank=1 "
                + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID "
                + " left  join (select FAcctID,FCyId,sum(isnull(FCredit,0)) FCredit,Sum(isnull(FDebit,0)) FDebit from KIS_TRBankJnl  "
                + " group by FAcctId,FCyID) t4 on t.FAcctID=t4.FAcctID and t.FCyID=t4.FCyID "
                + " left join (select FAcctID,FCyId,sum(isnull(FCredit,0)) FCredit,Sum(isnull(FDebit,0)) FDebit from KIS_TRBankJnl t where FPeriod <(select FStartPeriod from  KIS_GLPref )"
                + " group by FAcctId,FCyID) t6 on t.facctid=t6.facctid and t.Fcyid=t6.fcyid "
                + " Group by t1.FAcctName,t2.FCyName) t "
                + " left join (select t1.FAcctName 科目代码名称,t2.FCyName 币别,abs(-sum(isnull(fbegbal,0))-sum(isnull(t7.FAmount,0))+sum(isnull(t8.FAmount,0))+sum(isnull(t5.FAmount,0))-sum(isnull(t6.FAmount,0)) )余额 "
                + " from (select FAcctID,FCyId,sum(isnull(FBegBal,0)) FBegBal from KIS_TRBankChkBal where FPeriod =(select FStartPeriod from  KIS_GLPref ) group by FAcctID,FCyid) t "
                + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID and t1.FBank=1  "
                + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID  "
                + " left  join (select FAcctID,FCyID, sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote where FDC='D' group by FAcctId,FCyID) t5 on t.FAcctID=t5.FAcctID "
                + " and t5.FCyID=t.FCyID "
                + " left  join (select FAcctID, FCyID,sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote where  FDC='C' group by FAcctId,FCyID) t6 on t.FAcctID=t6.FAcctID "
                + " and t6.FCyID=t.FCyID "
                + " left  join (select FAcctID,FCyID, sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote where FDC='D' and FPeriod <(select FStartPeriod from  KIS_GLPref )"
                + "group by FAcctId,FCyID) t7 on t.FAcctID=t7.FAcctID "
                + " and t7.FCyID=t.FCyID "
                + " left  join (select FAcctID, FCyID,sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote where  FDC='C'"
                + "and FPeriod <(select FStartPeriod from  KIS_GLPref ) group by FAcctId,FCyID) t8 on t.FAcctID=t8.FAcctID "
                + " and t8.FCyID=t.FCyID "
                + " Group by t1.FAcctName,t2.FCyName) t1 "
                + " on t.科目代码名称=t1.科目代码名称 and t.币别=t1.币别 "
                + " left join "
                + "(select t1.FAcctName 科目代码名称,t2.FCyName 币别, sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote t "
                + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID   "
                + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID "
                + " where t.FDC='D' and not(FAutochecked=1 or FChecked=1) "
                + " Group by t1.FAcctName,t2.FCyName) t2 "
                + " on t.科目代码名称=t2.科目代码名称 and t.币别=t2.币别"
                + " left join "
                + "(select t1.FAcctName 科目代码名称,t2.FCyName 币别, sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote t "
                + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID   "
                + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID "
                + " where t.FDC='C' and not(FAutochecked=1 or FChecked=1) "
                + " Group by t1.FAcctName,t2.FCyName) t3 "
                + " on t.科目代码名称=t3.科目代码名称 and t.币别=t3.币别"
                + " left join "
                + "(select t1.FAcctName 科目代码名称,t2.FCyName 币别, sum(isnull(FDebit,0)) FDebit,sum(isnull(FCredit,0)) FCredit from KIS_TRBankJnl t "
                + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID   "
                + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID "
                + " where  not(FAutochecked=1 or FChecked=1) "
                + " Group by t1.FAcctName,t2.FCyName) t4 "
                + " on t.科目代码名称=t4.科目代码名称 and t.币别=t4.币别 "
                + "";


                // Worked case: a journal balance of 1200 with unchecked C 100 and D 30 adjusts to
                // 1270. A statement balance of 1250 with unchecked journal debit 50 and credit 30
                // also adjusts to 1270, so the two sides agree. Both balances are absolute values,
                // so a balance is reconciled by its size alone.
                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "余额调节表检查：";
                if (dataTable.Rows.Count > 0)
                {
                    LogExcel.ExportExcel(StrLogFilePath, N_StrLogFileName, dataTable);
                    m_LogInfo.Description = "余额调节表检查通过，结果请查看：" + StrLogFilePath;
                    m_LogInfo.Type = LogType.SucceedNote;
                    m_LogInfo.LogFile = N_StrLogFileName;
                }
                else
                {
                    m_LogInfo.Description = "余额调节表检查通过，没有余额调节表记录";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                dataTable.Dispose();
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "余额调节表检查";
                m_LogInfo.Description = "余额调节表检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }
        /// <summary>
        /// 余额调节表平衡检查
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckKisCnCheckChkBaL(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;
            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo m_LogInfo = new LogInfo();
            LogInfoCollection m_LogCollection = new LogInfoCollection();
            N_StrLogFileName = "余额调节表平衡检查";
            try
            {

                string sqlText = "";
                // Uses the same five parts as the reconciliation table but reduces them to one
                // number: journal-side adjusted total minus statement-side adjusted total, over
                // every account and currency. An aggregate with no GROUP BY returns one row, and
                // the outer isnull turns an empty input into 0.
                sqlText = "select isnull(sum(isnull(t.余额,0))+sum(isnull(t3.FAmount,0))-sum(isnull(t2.FAmount,0)) -sum(isnull(t1.余额,0))-sum(isnull(t4.FDebit,0))+sum(isnull(t4.FCredit,0)),0) " //全部未勾兑-全部未达账
                + " from"
                + " (select t1.FAcctName 科目代码名称,t2.FCyName 币别,abs(sum(isnull(fbegbal,0))-sum(isnull(t6.FDebit,0))+sum(isnull(t6.FCredit,0))+sum(isnull(t4.FDebit,0))-sum(isnull(t4.FCredit,0))) 余额, sum(isnull(t4.Fdebit,0)) '银行未达账-加:企收银未收',sum(isnull(t4.FCredit,0)) '银行未达账-减:企付银未付'"
                + " from (select FAcctID,FCyId,sum(isnull(FBegBal,0)) FBegBal from KIS_TRBankJnlBal where FPeriod =(select FStartPeriod from  KIS_GLPref ) group by FAcctID,FCyid) t "
                + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID and t1.FBank=1 "
                + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID "
                + " left  join (select FAcctID,FCyId,sum(isnull(FCredit,0)) FCredit,Sum(isnull(FDebit,0)) FDebit from KIS_TRBankJnl "
                + " group by FAcctId,FCyID) t4 on t.FAcctID=t4.FAcctID and t.FCyID=t4.FCyID "
                + " left join (select FAcctID,FCyId,sum(isnull(FCredit,0)) FCredit,Sum(isnull(FDebit,0)) FDebit from KIS_TRBankJnl t where FPeriod <(select FStartPeriod from  KIS_GLPref )"
                + " group by FAcctId,FCyID) t6 on t.facctid=t6.facctid and t.Fcyid=t6.fcyid "
                + " Group by t1.FAcctName,t2.FCyName) t "
                    + " left join (select t1.FAcctName 科目代码名称,t2.FCyName 币别,abs(-sum(isnull(fbegbal,0))-sum(isnull(t7.FAmount,0))+sum(isnull(t8.FAmount,0))+sum(isnull(t5.FAmount,0))-sum(isnull(t6.FAmount,0)) )余额 "
                + " from (select FAcctID,FCyId,sum(isnull(FBegBal,0)) FBegBal from KIS_TRBankChkBal where FPeriod =(select FStartPeriod from  KIS_GLPref ) group by FAcctID,FCyid) t "
                + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID and t1.FBank=1  "
                + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID  "
                + " left  join (select FAcctID,FCyID, sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote where FDC='D' group by FAcctId,FCyID) t5 on t.FAcctID=t5.FAcctID "
                + " and t5.FCyID=t.FCyID "
                + " left  join (select FAcctID, FCyID,sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote where  FDC='C' group by FAcctId,FCyID) t6 on t.FAcctID=t6.FAcctID "
                + " and t6.FCyID=t.FCyID "
                + " left  join (select FAcctID,FCyID, sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote where FDC='D' and FPeriod <(select FStartPeriod from  KIS_GLPref )"
                + "group by FAcctId,FCyID) t7 on t.FAcctID=t7.FAcctID "
                + " and t7.FCyID=t.FCyID "
                + " left  join (select FAcctID, FCyID,sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote where  FDC='C'"
                + "and FPeriod <(select FStartPeriod from  KIS_GLPref ) group by FAcctId,FCyID) t8 on t.FAcctID=t8.FAcctID "
                + " and t8.FCyID=t.FCyID "
                + " Group by t1.FAcctName,t2.FCyName) t1 "
                + " on t.科目代码名称=t1.科目代码名称 and t.币别=t1.币别 "
                + " left join "
                + "(select t1.FAcctName 科目代码名称,t2.FCyName 币别, sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote t "
                + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID   "
                + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID "
                + " where t.FDC='D' and not(FAutochecked=1 or FChecked=1) "
                + " Group by t1.FAcctName,t2.FCyName) t2 "
                + " on t.科目代码名称=t2.科目代码名称 and t.币别=t2.币别"
                + " left join "
                + "(select t1.FAcctName 科目代码名称,t2.FCyName 币别, sum(isnull(FAmount,0)) FAmount from KIS_TRBankChkNote t "
                + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID   "
                + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID "
                + " where t.FDC='C' and not(FAutochecked=1 or FChecked=1) "
                + " Group by t1.FAcctName,t2.FCyName) t3"
                + " on t.科目代码名称=t3.科目代码名称 and t.币别=t3.币别"
                + " left join "
                + "(select t1.FAcctName 科目代码名称,t2.FCyName 币别, sum(isnull(FDebit,0)) FDebit,sum(isnull(FCredit,0)) FCredit from KIS_TRBankJnl t "
                + " inner join KIs_GLAcct t1 on t.FAcctID=t1.FAcctID   "
                + " inner join KIS_GLCy t2 on t.FCyID=t2.FCyID "
                + " where  not(FAutochecked=1 or FChecked=1) "
                + " Group by t1.FAcctName,t2.FCyName) t4 "
                + " on t.科目代码名称=t4.科目代码名称 and t.币别=t4.币别 "
                + "";


                DataTable dataTable = OperateData.GetDataTable(N_KdConFrom, sqlText);

                m_LogInfo.TableName = "余额调节表平衡检查：";
                if (dataTable.Rows.Count > 0)
                {
                    // Passes only when the grand total parses to exactly zero. With the
                    // reconciliation example, 1270 − 1270 = 0 passes. Differences are netted
                    // across accounts before the test, so only the total has to be 0. float.Parse
                    // throws on text it cannot read, which ends in the catch.
                    if (float.Parse(dataTable.Rows[0][0].ToString()) == 0f)
                    {
                        m_LogInfo.Description = "余额调节表平衡检查通过";
                        m_LogInfo.Type = LogType.SucceedNote;
                    }
                    else
                    {
                        // A nonzero total fails the upgrade check. The message does not say which
                        // account or currency differs; the reconciliation table check exports
                        // those figures.
                        m_LogInfo.Description = "余额调节表平衡检查不通过";
                        m_LogInfo.Type = LogType.ErrorNote;
                        m_LogInfo.FailStatus = OnFailStauts.Failuer;
                    }

                }
                else
                {
                    m_LogInfo.Description = "余额调节表平衡检查通过，没有余额调节表记录";
                    m_LogInfo.Type = LogType.SucceedNote;
                }
                dataTable.Dispose();
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
            catch (Exception e)
            {
                m_LogInfo.TableName = "余额调节表平衡检查";
                m_LogInfo.Description = "余额调节表平衡检查出错：" + e.Message;
                m_LogInfo.Type = LogType.ErrorNote;
                m_LogInfo.FailStatus = OnFailStauts.Failuer;
                m_LogCollection.Add(m_LogInfo);
                return m_LogCollection;
            }
        }
        #endregion
        #endregion

        #region 固定资产


        #endregion

        #endregion

    }

    #endregion
}
