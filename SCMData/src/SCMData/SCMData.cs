/*
 * Runs a fixed set of pre-migration checks against the source account set and reports each result
 * as a LogInfoCollection. Each public method takes two connection strings and a log path, stores
 * the connection strings in the shared connection fields, and builds one SQL statement. It runs
 * that statement through OperateData.GetDataTable on the source connection only and reads a single
 * count from column FValue. A non-zero count gives a Nervous entry marked CONTINUE, a zero count
 * gives a Hint entry, and an exception gives an Error entry marked STOP. The checks do not depend
 * on each other, but every call overwrites the fields left by the previous one.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using Kingdee.VALDEZA.Solution;


namespace SCMData
{
    /// <summary>
    /// The only state kept between calls is the three fields below, and every public method
    /// reassigns all of them on entry. No check reads a value left by an earlier check.
    /// </summary>
    public class SCMData
    {
        /// <summary>
        /// Connection to the source account set. Each check rebuilds it from StrConnectFrom and
        /// passes it to GetDataTable for its one query.
        /// </summary>
        KDConnectionInfo N_KdConFrom;
        /// <summary>
        /// Rebuilt from StrConnectTo at the start of each check, in the same way as the source
        /// connection.
        /// </summary>
        KDConnectionInfo N_KdConTo;
        /// <summary>
        /// Each check sets this to a file name of its own, such as CheckCGRK.xls. After several
        /// calls, it holds the name set by the latest one.
        /// </summary>
        string N_StrLogFileName;

        /// <summary>
        /// 采购入库单--供应链系统是否存在虚仓的采购入库单分录
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckCGRK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // A fresh connection object is created on every call, so this query runs against the
            // connection string passed in now and not one from an earlier call.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            // This is the single entry the method reports. TableName is set on it before the
            // query, so even the path where no rows come back adds an entry with a title.
            LogInfo mLogInfo = new LogInfo();
            // In the normal path and the error path alike, one entry is added before this
            // collection is returned.
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckCGRK.xls";

            #endregion

            // Everything from building the SQL to adding the entry is inside the try, so a failed
            // connection or query reaches the caller as an Error entry and not as an exception.
            try
            {
                #region CheckCGRK

                // Despite its name, this variable is reused below to hold the FValue count as
                // text.
                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在虚仓的采购入库单分录

                N_StrTableName = "供应链系统是否存在虚仓的采购入库单分录";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                // The inner query joins bill headers to their entries on FInterID, so COUNT(1)
                // counts matching entry rows, not bills. A FTranType 1 bill with three entries
                // whose FDCStockID points at a stock with FTypeID 502 adds 3 to the total.
                N_StrSqlCheckData = "SELECT COUNT(1) as FValue FROM ( ";
                N_StrSqlCheckData += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=1 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

                N_StrStartTime = "";

                // Only the source connection is queried. If GetDataTable returned null, the Rows
                // access below would throw, and the catch block would report it.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                // An aggregate without GROUP BY yields exactly one row, so this guard only matters
                // if GetDataTable hands back an empty table. In that case the entry is still
                // added, with its title but no Description or Type.
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    // The count is compared as text, which relies on an integer zero printing as
                    // "0". Any other text, such as "12", takes the warning branch.
                    if (N_StrStartTime != "0")
                    {
                        // For a non-zero count, the entry becomes a Nervous warning marked
                        // CONTINUE. LogFile receives the check title, not the .xls name held in
                        // N_StrLogFileName.
                        mLogInfo.Description = "KIS帐套中存在虚仓的采购入库单，此部分数据将迁移为K3的虚仓入库单。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;
                    }
                    else
                    {
                        // For a zero count, the entry is a Hint, and FailStatus and LogFile keep
                        // the values LogInfo starts with.
                        mLogInfo.Description = "源帐套中不存在虚仓的采购入库单";
                        mLogInfo.Type = LogType.Hint;
                    }

                }
                // The count has already been copied out as text, so nothing below needs the table.
                DATA.Dispose();
                // Added only after every field has its final value, so the caller sees the
                // finished entry.
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // The error path reuses the same object. It overwrites TableName, Description,
                // Type and FailStatus and appends the exception message, so the caller sees STOP
                // in place of CONTINUE or the default.
                mLogInfo.TableName = "供应链系统是否存在虚仓的采购入库单分录";
                mLogInfo.Description = "供应链系统是否存在虚仓的采购入库单分录：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 供应链系统是否存在虚仓的启用期前的暂估入库单分录
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckZGRK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Same setup as the other checks: both connections are rebuilt from the strings passed
            // in, and the shared file name becomes CheckZGRK.xls.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            // One entry per call, filled in by whichever branch below runs.
            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckZGRK.xls";

            #endregion

            try
            {
                #region CheckZGRK

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在虚仓的启用期前的暂估入库单分录

                N_StrTableName = "供应链系统是否存在虚仓的启用期前的暂估入库单分录";
                
                // Set before the batch runs, so an empty result table still yields a titled entry.
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                // This is a T-SQL batch rather than one SELECT. It first reads StartYear and
                // StartPeriod from t_SystemProfile under category IC, then counts only entries
                // dated before the first day of that period.
                N_StrSqlCheckData = "declare @str1 varchar(50) \n";
                N_StrSqlCheckData += "  declare @str2 varchar(50) \n";
                N_StrSqlCheckData += "  declare @str3 varchar(50) \n";
                N_StrSqlCheckData += "      select @str1= FValue from t_SystemProfile where FKey='StartYear' and FCategory='IC'   \n";
                N_StrSqlCheckData += "      select @str2= FValue from t_SystemProfile where FKey='StartPeriod' and FCategory='IC' \n";
                // Pads one-digit periods so the month part has two digits: StartPeriod '3' becomes
                // '03'. Values '10' to '12', and values already written as '03', pass through
                // unchanged.
                N_StrSqlCheckData += "      if @str2 in ('1','2','3','4','5','6','7','8','9') \n";
                N_StrSqlCheckData += "          select @str2='0'+@str2 \n";
                N_StrSqlCheckData += "      else \n";
                N_StrSqlCheckData += "          select @str2=@str2 \n";
                // If either setting is missing, empty or '0', the else branch runs and returns a
                // single 0. The C# side then reports a Hint, just as when no entries exist.
                N_StrSqlCheckData += "if isnull(@str1,'')<>'' and isnull(@str2,'')<>''  and isnull(@str1,'')<>'0' and isnull(@str2,'')<>'0' \n"; //判断@str1,@str2是否有数据 /不判断未启用的会出错
                N_StrSqlCheckData += " begin";
                // Builds the first day of the start period in year-month-day form. For example, a
                // StartYear value Y with StartPeriod '03' gives 'Y-03-01'.
                N_StrSqlCheckData += "      select @str3=@str1 + '-'+ @str2 + '-'+ '01' \n";
                N_StrSqlCheckData += "SELECT COUNT(1) as FValue FROM ( ";
                // Counts entry rows of FTranType 1 bills whose FDCStockID stock has FTypeID 502
                // and whose header FDate is strictly earlier than that first day. Bills dated on
                // the start day itself are not counted.
                N_StrSqlCheckData += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=1 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) And t1.FDate<(SELECT CONVERT(varchar(50), @str3, 112)) ) t";
                N_StrSqlCheckData += " end \n";
                N_StrSqlCheckData += " else \n";
                N_StrSqlCheckData += " begin \n";
                // This fallback keeps the result shape the same as the counting branch: one row
                // with an FValue column.
                N_StrSqlCheckData += "  SELECT 0 as FValue \n";
                N_StrSqlCheckData += " end \n";

                N_StrStartTime = "";

                // SELECT statements that only assign variables return no result set, so the table
                // holds just the row from whichever branch ran.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    // Read as text, the same way as in the other checks.
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    if (N_StrStartTime != "0")
                    {
                        // For a non-zero count the entry is Nervous and CONTINUE, and the message
                        // says these entries will not be migrated.
                        mLogInfo.Description = "KIS帐套中存在虚仓的启用期前的暂估入库单，此部分数据将不予迁移。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;
                    }
                    else
                    {
                        // This branch is also reached when the inventory start year or period is
                        // unset, because the batch then returns 0.
                        mLogInfo.Description = "源帐套中不存在虚仓的启用期前的暂估入库单";
                        mLogInfo.Type = LogType.Hint;
                    }
                }
                // The table is no longer needed once FValue has been read.
                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // Same error handling as the other checks, with STOP. A SQL error inside the
                // batch, for example from a malformed start date, also ends up here.
                mLogInfo.TableName = "供应链系统是否存在虚仓的启用期前的暂估入库单分录";
                mLogInfo.Description = "供应链系统是否存在虚仓的启用期前的暂估入库单分录：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 销售出库单--供应链系统是否存在虚仓的销售出库单分录
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckXSCK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Connections and the shared file name are replaced exactly as in the purchase receipt
            // check.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckXSCK.xls";

            #endregion

            try
            {
                #region CheckXSCK

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在虚仓的销售出库单分录

                N_StrTableName = "供应链系统是否存在虚仓的销售出库单分录";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                // Same shape as the purchase receipt query but with FTranType 21. It again counts
                // entry rows, so one bill with several matching entries contributes several.
                N_StrSqlCheckData = "SELECT COUNT(1) as FValue FROM ( ";
                N_StrSqlCheckData += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=21 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

                N_StrStartTime = "";

                // The query runs on the source connection, and the result is read through the same
                // one-row FValue pattern.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    // Text comparison against "0", as elsewhere. Any non-zero count is treated as
                    // a warning.
                    if (N_StrStartTime != "0")
                    {
                        // Nervous and CONTINUE, with LogFile set to the check title.
                        mLogInfo.Description = "KIS帐套中存在虚仓的销售出库单，此部分数据将迁移为K3的虚仓出库单。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;
                    }
                    else
                    {
                        // Hint only. FailStatus stays at LogInfo's initial value.
                        mLogInfo.Description = "源帐套中不存在虚仓的销售出库单";
                        mLogInfo.Type = LogType.Hint;
                    }

                }
                // The table has served its purpose once the count is copied out.
                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // Restates the title and replaces Description, Type and FailStatus with the error
                // values.
                mLogInfo.TableName = "供应链系统是否存在虚仓的销售出库单分录";
                mLogInfo.Description = "供应链系统是否存在虚仓的销售出库单分录：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 销售出库单--供应链系统是否存在虚仓的启用期前的未核销销售出库分录
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckWXSCK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Fresh connection objects for this call, so earlier checks have no influence on this
            // query.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckWXSCK.xls";

            #endregion

            try
            {
                #region CheckWXSCK

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在虚仓的启用期前的未核销销售出库分录

                N_StrTableName = "供应链系统是否存在虚仓的启用期前的未核销销售出库分录";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                // Same start-date batch as CheckZGRK. A change to how the start date is derived
                // has to be made in both strings.
                N_StrSqlCheckData = "declare @str1 varchar(50) \n";
                N_StrSqlCheckData += "  declare @str2 varchar(50) \n";
                N_StrSqlCheckData += "  declare @str3 varchar(50) \n";
                N_StrSqlCheckData += "      select @str1= FValue from t_SystemProfile where FKey='StartYear' and FCategory='IC'   \n";
                N_StrSqlCheckData += "      select @str2= FValue from t_SystemProfile where FKey='StartPeriod' and FCategory='IC' \n";
                N_StrSqlCheckData += "      if @str2 in ('1','2','3','4','5','6','7','8','9') \n";
                N_StrSqlCheckData += "          select @str2='0'+@str2 \n";
                N_StrSqlCheckData += "      else \n";
                N_StrSqlCheckData += "          select @str2=@str2 \n";
                // Same guard as in CheckZGRK: unset or '0' settings skip the count.
                N_StrSqlCheckData += "if isnull(@str1,'')<>'' and isnull(@str2,'')<>'' and isnull(@str1,'')<>'0' and isnull(@str2,'')<>'0' \n"; //判断@str1,@str2是否有数据 /不判断未启用的会出错
                N_StrSqlCheckData += " begin";
                N_StrSqlCheckData += "      select @str3=@str1 + '-'+ @str2 + '-'+ '01' \n";
                N_StrSqlCheckData += "SELECT COUNT(1) as FValue FROM ( ";
                // Counts FTranType 21 entry rows in stocks with FTypeID 502 whose header FDate
                // falls before the first day of the start period.
                N_StrSqlCheckData += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=21 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) And t1.FDate<(SELECT CONVERT(varchar(50), @str3, 112)) ) t";
                N_StrSqlCheckData += " end \n";
                N_StrSqlCheckData += " else \n";
                N_StrSqlCheckData += " begin \n";
                // Fallback for an unset or '0' start year or period. It returns 0, so the check
                // reports a Hint.
                N_StrSqlCheckData += " select 0 as FValue \n";
                N_StrSqlCheckData += " end \n";

                N_StrStartTime = "";

                // Only the count row from the chosen branch comes back. The variable assignments
                // produce no result set.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    if (N_StrStartTime != "0")
                    {
                        // For a non-zero count the entry is Nervous and CONTINUE, and the message
                        // says these entries will not be migrated.
                        mLogInfo.Description = "KIS帐套中存在虚仓的启用期前的未核销销售出库单，此部分数据将不予迁移。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;
                    }
                    else
                    {
                        // Also reached when the start period is not configured, since the batch
                        // then yields 0.
                        mLogInfo.Description = "源帐套中不存在虚仓的启用期前的未核销销售出库单";
                        mLogInfo.Type = LogType.Hint;
                    }
                }
                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // The error text repeats the check title followed by the exception message.
                mLogInfo.TableName = "供应链系统是否存在虚仓的启用期前的未核销销售出库分录";
                mLogInfo.Description = "供应链系统是否存在虚仓的启用期前的未核销销售出库分录：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 库存管理--供应链系统是否存在虚仓的盘盈入库单分录
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckPYRK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Setup matches the other checks, with CheckPYRK.xls as the file name.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckPYRK.xls";

            #endregion

            try
            {
                #region CheckPYRK

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在虚仓的盘盈入库单分录

                N_StrTableName = "供应链系统是否存在虚仓的盘盈入库单分录";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                // Counts entry rows of FTranType 40 bills whose destination stock FDCStockID has
                // FTypeID 502. There is no date filter, so every period in the source account set
                // is included.
                N_StrSqlCheckData = "SELECT COUNT(1) as FValue FROM ( ";
                N_StrSqlCheckData += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=40 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

                N_StrStartTime = "";

                // A single round trip to the source database.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    // "0" means no matching entry rows. Anything else becomes a warning.
                    if (N_StrStartTime != "0")
                    {
                        // Nervous with CONTINUE, so this result is reported without being marked
                        // STOP.
                        mLogInfo.Description = "KIS帐套中存在虚仓的盘盈入库单，此部分数据将迁移为虚仓入库单。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;

                    }
                    else
                    {
                        // Hint entry when the count is zero.
                        mLogInfo.Description = "源帐套中不存在虚仓的盘盈入库单";
                        mLogInfo.Type = LogType.Hint;
                    }
                }
                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // Error entry marked STOP, carrying the exception message.
                mLogInfo.TableName = "供应链系统是否存在虚仓的盘盈入库单分录";
                mLogInfo.Description = "供应链系统是否存在虚仓的盘盈入库单分录：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 库存管理--供应链系统是否存在虚仓的其他入库单分录
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckQTRK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Connections and file name are reassigned for this call.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckQTRK.xls";

            #endregion

            try
            {
                #region CheckQTRK

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在虚仓的其他入库单分录

                N_StrTableName = "供应链系统是否存在虚仓的其他入库单分录";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                // Same pattern as the other single-stock checks, with FTranType 10 and the
                // destination stock FDCStockID tested against FTypeID 502.
                N_StrSqlCheckData = "SELECT COUNT(1) as FValue FROM ( ";
                N_StrSqlCheckData += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=10 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

                N_StrStartTime = "";

                // Runs on the source connection only.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    // Non-zero text means at least one matching entry row.
                    if (N_StrStartTime != "0")
                    {
                        // Nervous and CONTINUE, with LogFile set to the title.
                        mLogInfo.Description = "KIS帐套中存在虚仓的其他入库单，此部分数据将迁移为虚仓入库单。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;

                    }
                    else
                    {
                        // Hint entry for a zero count.
                        mLogInfo.Description = "源帐套中不存在虚仓的其他入库单";
                        mLogInfo.Type = LogType.Hint;
                    }
                }

                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // Error entry marked STOP.
                mLogInfo.TableName = "供应链系统是否存在虚仓的其他入库单分录";
                mLogInfo.Description = "供应链系统是否存在虚仓的其他入库单分录：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 库存管理--供应链系统是否存在虚仓的其他出库单分录
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckQTCK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Per-call setup with CheckQTCK.xls as the file name.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckQTCK.xls";

            #endregion

            try
            {
                #region CheckQTCK

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在虚仓的其他出库单分录

                N_StrTableName = "供应链系统是否存在虚仓的其他出库单分录";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                // Counts FTranType 29 entry rows whose FDCStockID stock has FTypeID 502. This
                // check tests the destination column, unlike CheckSCLL, which tests FSCStockID.
                N_StrSqlCheckData = "SELECT COUNT(1) as FValue FROM ( ";
                N_StrSqlCheckData += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=29 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

                N_StrStartTime = "";

                // Same one-row count read as the other checks.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    if (N_StrStartTime != "0")
                    {
                        // Nervous and CONTINUE for a non-zero count.
                        mLogInfo.Description = "KIS帐套中存在虚仓的其他出库单，此部分数据将迁移为虚仓出库单。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;

                    }
                    else
                    {
                        // Hint for a zero count.
                        mLogInfo.Description = "源帐套中不存在虚仓的其他出库单";
                        mLogInfo.Type = LogType.Hint;
                    }
                }
                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // Error entry marked STOP.
                mLogInfo.TableName = "供应链系统是否存在虚仓的其他出库单分录";
                mLogInfo.Description = "供应链系统是否存在虚仓的其他出库单分录：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 调拨单--供应链系统是否存在由实仓到虚仓的调拨单分录
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckSXDB(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Per-call setup with CheckSXDB.xls as the file name.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckSXDB.xls";

            #endregion

            try
            {
                #region CheckSXDB

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在由实仓到虚仓的调拨单分录

                N_StrTableName = "供应链系统是否存在由实仓到虚仓的调拨单分录";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                N_StrSqlCheckData = "SELECT COUNT(1) as FValue FROM ( ";
                // FTranType 41 entries whose destination FDCStockID is in a stock with FTypeID 502
                // and whose source FSCStockID is in a stock with any other FTypeID. A stock id
                // missing from t_Stock fails its IN test, so such an entry is not counted.
                N_StrSqlCheckData += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=41 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) And t2.FSCStockID In (Select FItemID From t_Stock Where FTypeID<>502) ) t";

                N_StrStartTime = "";

                // The source and destination stock conditions are evaluated in the same query, so
                // one count covers both.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    if (N_StrStartTime != "0")
                    {
                        // The message says these entries will be split into two kinds of bills.
                        // The entry is Nervous and CONTINUE.
                        mLogInfo.Description = "KIS帐套中存在由实仓到虚仓的调拨单，此部分数据将拆分迁移为其他出库与虚仓入库。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;

                    }
                    else
                    {
                        // Hint for a zero count.
                        mLogInfo.Description = "源帐套中不存在由实仓到虚仓的调拨单";
                        mLogInfo.Type = LogType.Hint;
                    }

                }
                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // Error entry marked STOP.
                mLogInfo.TableName = "供应链系统是否存在由实仓到虚仓的调拨单分录";
                mLogInfo.Description = "供应链系统是否存在由实仓到虚仓的调拨单分录：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 调拨单--供应链系统是否存在由虚仓到实仓的调拨单分录
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckXSDB(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Per-call setup with CheckXSDB.xls as the file name.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckXSDB.xls";

            #endregion

            try
            {
                #region CheckXSDB

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在由虚仓到实仓的调拨单分录

                N_StrTableName = "供应链系统是否存在由虚仓到实仓的调拨单分录";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                N_StrSqlCheckData = "SELECT COUNT(1) as FValue FROM ( ";
                // Mirror of CheckSXDB: the source FSCStockID must have FTypeID 502 and the
                // destination FDCStockID any other type. Together with CheckSXDB and CheckXXDB,
                // every FTranType 41 entry where at least one side has FTypeID 502 and both stocks
                // exist in t_Stock is counted by exactly one of the three.
                N_StrSqlCheckData += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=41 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID<>502) And t2.FSCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

                N_StrStartTime = "";

                // One count row comes back from the source database.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    if (N_StrStartTime != "0")
                    {
                        // Nervous and CONTINUE. The message describes the opposite split from the
                        // CheckSXDB message.
                        mLogInfo.Description = "KIS帐套中存在由虚仓到实仓的调拨单，此部分数据将拆分迁移为其他入库与虚仓出库。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;

                    }
                    else
                    {
                        // Hint for a zero count.
                        mLogInfo.Description = "源帐套中不存在由虚仓到实仓的调拨单";
                        mLogInfo.Type = LogType.Hint;
                    }

                }
                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // Error entry marked STOP.
                mLogInfo.TableName = "供应链系统是否存在由虚仓到实仓的调拨单分录";
                mLogInfo.Description = "供应链系统是否存在由虚仓到实仓的调拨单分录：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 调拨单--供应链系统是否存在由虚仓到虚仓的调拨单分录
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckXXDB(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Per-call setup with CheckXXDB.xls as the file name.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckXXDB.xls";

            #endregion

            try
            {
                #region CheckXXDB

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在由虚仓到虚仓的调拨单分录

                N_StrTableName = "供应链系统是否存在由虚仓到虚仓的调拨单分录";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                N_StrSqlCheckData = "SELECT COUNT(1) as FValue FROM ( ";
                // FTranType 41 entries where both the source FSCStockID and the destination
                // FDCStockID are in stocks with FTypeID 502. Entries where neither side has
                // FTypeID 502 are counted by none of the three transfer checks.
                N_StrSqlCheckData += "Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=41 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) And t2.FSCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

                N_StrStartTime = "";

                // Same execution and read pattern as the other transfer checks.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    if (N_StrStartTime != "0")
                    {
                        // Nervous and CONTINUE for a non-zero count.
                        mLogInfo.Description = "KIS帐套中存在虚仓之间的调拨单，此部分数据将迁移为虚仓调拨单。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;

                    }
                    else
                    {
                        // Hint for a zero count.
                        mLogInfo.Description = "源帐套中不存在虚仓之间的调拨单";
                        mLogInfo.Type = LogType.Hint;
                    }

                }
                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // Error entry marked STOP.
                mLogInfo.TableName = "供应链系统是否存在由虚仓到虚仓的调拨单分录";
                mLogInfo.Description = "供应链系统是否存在由虚仓到虚仓的调拨单分录：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 领料单--供应链系统是否存在虚仓的生产领料分录
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckSCLL(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Per-call setup with CheckSCLL.xls as the file name.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckSCLL.xls";

            #endregion

            try
            {
                #region CheckSCLL

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在虚仓的生产领料分录

                N_StrTableName = "供应链系统是否存在虚仓的生产领料分录";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                N_StrSqlCheckData = "SELECT COUNT(1) as FValue FROM ( ";
                // FTranType 24 entry rows are counted when the source stock FSCStockID, not
                // FDCStockID, has FTypeID 502.
                N_StrSqlCheckData += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=24 And t2.FSCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

                N_StrStartTime = "";

                // One count row from the source connection.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    if (N_StrStartTime != "0")
                    {
                        // For a non-zero count, the message names the K3 bill type these records
                        // will become. The entry is Nervous and CONTINUE.
                        mLogInfo.Description = "KIS帐套中存在虚仓的生产领料记录，此部分数据将迁移为K3的受托加工领料单。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;

                    }
                    else
                    {
                        // Hint for a zero count.
                        mLogInfo.Description = "源帐套中不存在虚仓的生产领料记录";
                        mLogInfo.Type = LogType.Hint;
                    }

                }

                                               

                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // Error entry marked STOP.
                mLogInfo.TableName = "供应链系统是否存在虚仓的生产领料分录";
                mLogInfo.Description = "供应链系统是否存在虚仓的生产领料分录：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 盘亏损溢单--供应链系统是否存在虚仓的盘亏损毁单分录
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckPKSH(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Per-call setup with CheckPKSH.xls as the file name.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckPKSH.xls";

            #endregion

            try
            {
                #region CheckPKSH

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在虚仓的盘亏损毁单分录

                N_StrTableName = "供应链系统是否存在虚仓的盘亏损毁单分录";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                N_StrSqlCheckData = "SELECT COUNT(1) as FValue FROM ( ";
                // Counts FTranType 43 entry rows whose destination FDCStockID stock has FTypeID
                // 502, with no date restriction.
                N_StrSqlCheckData += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=43 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

                N_StrStartTime = "";

                // Same single-query pattern as the other checks.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    if (N_StrStartTime != "0")
                    {
                        // Nervous and CONTINUE. The message states how these bills will be
                        // migrated.
                        mLogInfo.Description = "KIS帐套中存在虚仓的盘亏损毁单，此部分数据将迁移为虚仓出库单。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;

                    }
                    else
                    {
                        // Hint for a zero count.
                        mLogInfo.Description = "源帐套中不存在虚仓的盘亏损毁单";
                        mLogInfo.Type = LogType.Hint;
                    }

                }
                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // Error entry marked STOP.
                mLogInfo.TableName = "供应链系统是否存在虚仓的盘亏损毁单分录";
                mLogInfo.Description = "供应链系统是否存在虚仓的盘亏损毁单分录：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 生产管理组装拆卸单、BOM单是否包含了组装件
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckCX(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Per-call setup with CheckCX.xls as the file name.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckCX.xls";

            #endregion

            try
            {
                #region CheckCX

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 生产管理组装拆卸单、BOM单是否包含了组装件

                N_StrTableName = "生产管理组装拆卸单、BOM单是否包含了组装件";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                // Counts documents, not rows. Each half of the UNION ALL takes distinct ids, and
                // UNION ALL keeps repeats across the halves. For example, 2 matching change bills
                // and 3 matching BOMs give 5, and an id value found in both halves counts twice.
                N_StrSqlCheckData = " select COUNT(*) as FValue from ( ";
                // First half: change bill ids whose entries use an item with FErpClsID 9 and whose
                // FMtrlType is 1. Several such entries in one bill still give one id.
                N_StrSqlCheckData += " select distinct fid from ICChangeEntry a inner join t_ICItem b on a.FItemID = b.FItemID ";
                N_StrSqlCheckData += " where b.FErpClsID = 9 and a.FMtrlType = 1 ";
                N_StrSqlCheckData += " union all ";
                // Second half: BOM ids, taken from FInterID, whose child items have FErpClsID 9.
                // There is no FMtrlType condition here. The alias to fid matches the first half's
                // column, and the outer COUNT(*) counts the combined list.
                N_StrSqlCheckData += " select distinct FInterID as fid from ICBOMChild a inner join t_ICItem b on a.FItemID = b.FItemID  ";
                N_StrSqlCheckData += " where b.FErpClsID = 9 ) t ";

                N_StrStartTime = "";

                // The outer COUNT still returns one row, even when both halves are empty.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    if (N_StrStartTime != "0")
                    {
                        // Nervous and CONTINUE. The message asks the user to change the item
                        // attribute before the upgrade, or to maintain the assembly BOM
                        // afterwards.
                        mLogInfo.Description = "生产管理组装拆卸单、BOM单中包含了组装件。组装件只能在仓存管理系统使用，如果需要在生产管理中使用组装BOM单，请先修改物料属性为“自制件”再升级账套。" +
                                                "或者升级之后再维护组装BOM清单中维护。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;

                    }
                    else
                    {
                        // Hint when neither change bills nor BOMs contain such items.
                        mLogInfo.Description = "生产管理组装拆卸单、BOM未使用组装件";
                        mLogInfo.Type = LogType.Hint;
                    }
                }
                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // Error entry marked STOP.
                mLogInfo.TableName = "生产管理组装拆卸单、BOM单是否包含了组装件";
                mLogInfo.Description = "生产管理组装拆卸单、BOM单是否包含了组装件：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
        /// <summary>
        /// 供应链系统是否存在虚仓的组装拆卸单
        /// </summary>
        /// <returns>检测记录</returns>
        public LogInfoCollection CheckZZ(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            #region Init

            // Per-call setup with CheckZZ.xls as the file name.
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo mLogInfo = new LogInfo();
            LogInfoCollection mLogInfoArr = new LogInfoCollection();

            N_StrLogFileName = "CheckZZ.xls";

            #endregion

            try
            {
                #region CheckZZ

                string N_StrStartTime = "";
                string N_StrTableName = "";
                string N_StrSqlCheckData = "";
                DataTable DATA = null;
                DataTable DATAU = null;

                #region 供应链系统是否存在虚仓的组装拆卸单

                N_StrTableName = "供应链系统是否存在虚仓的组装拆卸单";
                
                mLogInfo.TableName = N_StrTableName;

                N_StrSqlCheckData = "";
                N_StrSqlCheckData = "SELECT COUNT(1) as FValue FROM ( ";
                // Joins ICChange headers to ICChangeEntry on FID and counts entry rows whose
                // destination FDCStockID stock has FTypeID 502. There is no bill type filter, so
                // every change bill in ICChange is considered.
                N_StrSqlCheckData += " Select t1.* From ICChange t1 Inner Join ICChangeEntry t2 On t1.FID=t2.FID Where t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

                N_StrStartTime = "";

                // One count row from the source connection.
                DATA = Kingdee.VALDEZA.Solution.OperateData.GetDataTable(N_KdConFrom, N_StrSqlCheckData);
                if (DATA.Rows.Count > 0)
                {
                    N_StrStartTime = DATA.Rows[0]["FValue"].ToString();

                    if (N_StrStartTime != "0")
                    {
                        // Nervous and CONTINUE. The message says these bills will be upgraded as
                        // they are, without splitting.
                        mLogInfo.Description = "供应链系统存在虚仓的组装拆卸单，此部分将直接升级，不进行拆单。";
                        mLogInfo.Type = LogType.Nervous;
                        mLogInfo.FailStatus = OnFailStauts.CONTINUE;
                        mLogInfo.LogFile = N_StrTableName;

                    }
                    else
                    {
                        // Hint for a zero count.
                        mLogInfo.Description = "源帐套中不存在虚仓的组装拆卸单";
                        mLogInfo.Type = LogType.Hint;
                    }
                }
                DATA.Dispose();
                mLogInfoArr.Add(mLogInfo);

                #endregion

                return mLogInfoArr;

                #endregion
            }
            catch (Exception E)
            {
                #region 错误信息打印

                // Error entry marked STOP, carrying the exception message.
                mLogInfo.TableName = "供应链系统是否存在虚仓的组装拆卸单";
                mLogInfo.Description = "供应链系统是否存在虚仓的组装拆卸单：" + E.Message;
                mLogInfo.Type = LogType.Error;
                mLogInfo.FailStatus = OnFailStauts.STOP;
                mLogInfoArr.Add(mLogInfo);

                return mLogInfoArr;

                #endregion
            }
        }
    }
}
