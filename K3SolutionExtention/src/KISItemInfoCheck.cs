/*
 * Runs four separate checks on the KIS_ICItem table of the database named by destdb, one check per
 * class, and each returns a LogInfoCollection holding its LogInfo. Each check builds one SQL query
 * and loads the result through OperateData.GetDataTable. When rows come back, it passes them with
 * LogFile to LogExcel.ExportExcel under its own strLogFile name, and the same name is stored on
 * the log entry. An empty result gives an Information entry with Continue and no export.
 * Exceptions are caught inside each method and become an Exception entry with the message, so
 * callers get a collection back instead of a throw.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.VALDEZA.Solution;

    #region 存货资料检查

    /// <summary>
    /// Lists all items for reference. An empty item table is still reported as Information with
    /// Continue.
    /// </summary>
    public class SCMDataCheckItemInfo
    {
        #region 存货资料检查
        /// <summary>
        /// 存货资料检查
        /// </summary>        
        /// <returns> 存货资料检查日志集合</returns>
        public LogInfoCollection CheckItemInfo(string srcdb, string destdb, string LogFile)
        {
            string strSql = "";
            // This name is used twice: as the second argument to ExportExcel and as
            // Loginfo.LogFile. Keep the two in step when renaming.
            string strLogFile = "供应链数据检查.存货资料";
            LogInfoCollection log = new LogInfoCollection();
            LogInfo Loginfo = new LogInfo();

            try
            {
                Loginfo.TableName = "检查KIS7.5业务版的存货资料...";
                
                // The column aliases become the DataTable column names that are handed to the
                // export. Ordering by FItemID then FItemName keeps the listed rows in a stable
                // order.
                strSql = "select FItemID as 物料代码,FItemName as 物料名称 from KIS_ICItem  order by FItemID,FItemName";
                DataTable dt2 = OperateData.GetDataTable(destdb, strSql);                
                if (dt2.Rows.Count > 0)
                {
                    // With 12 items the text reads "...共12条数据,见文件:" followed by the LogFile path
                    // given by the caller.
                    Loginfo.Description = "检查KIS业务版的存货资料完成." + "共" + dt2.Rows.Count.ToString() + "条数据," + "见文件:" + LogFile;
                    Loginfo.LogFile = strLogFile;
                    Loginfo.Type = LogType.Information;
                    Loginfo.FailStatus = OnFailStauts.Continue;
                    // The entry is fully filled before the export runs. If the export throws, the
                    // catch keeps the LogFile name already set but replaces Type and Description.
                    LogExcel.ExportExcel(LogFile, strLogFile, dt2);
                }
                else
                {
                    // Loginfo.LogFile is left unset here because nothing is exported for an empty
                    // table.
                    Loginfo.Description = "检查KIS业务版的存货资料完成." + "无任何存货资料!";
                    Loginfo.Type = LogType.Information;
                    Loginfo.FailStatus = OnFailStauts.Continue;
                }
                // Both branches reach this single Add, so a normal run contributes one entry.
                log.Add(Loginfo);

                return log;
            }
            catch (Exception ex)
            {
                // FailStatus is not assigned on this path, so it keeps whatever value it had when
                // the exception was thrown.
                Loginfo.Type = LogType.Exception;
                Loginfo.Description = "检查KIS业务版的存货资料出现异常错误:" + ex.Message.ToString();
                log.Add(Loginfo);
                return log;
            }
            finally
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// Lists the items that have no unit of measure. When any are found, the entry's FailStatus
    /// becomes Ignore.
    /// </summary>
    public class SCMDataCheckItemUnit
    {
        //是否升级完成后返回更改数据
        private bool blReturnModifyDataComplete;

        /// <summary>
        /// This value is only written. CheckItemUnit sets the field itself before it reads it.
        /// </summary>
        public bool ReturnModifyDataComplete
        {
            set
            {
                blReturnModifyDataComplete = value;
            }
        }

        #region 存货资料的计量单位
        /// <summary>
        /// 检查KIS业务版的存货资料(计量单位)
        /// </summary>
        /// <returns> 存货资料检查日志集合</returns>
        public LogInfoCollection CheckItemUnit(string srcdb, string destdb, string LogFile)
        {
            string strSql = "";
            string strLogFile = "供应链数据检查.存货计量单位";
            LogInfoCollection log = new LogInfoCollection();
            LogInfo Loginfo = new LogInfo();

            try
            {
                Loginfo.TableName = "检查KIS7.5业务版的存货资料(计量单位)...";

                // Both a NULL and an empty FUnit count as missing. A unit made only of spaces may
                // also match, because SQL Server ignores trailing spaces when it compares strings.
                strSql = "select FItemID as 物料代码,FItemName as 物料名称 from KIS_ICItem " 
                         + " where FUnit is null or FUnit='' order by FItemID,FItemName";
                // The query runs against destdb. srcdb plays no part in this method.
                DataTable dt = OperateData.GetDataTable(destdb, strSql);
                if (dt.Rows.Count > 0)
                {
                    // With 3 such items, the count part reads "共3条数据," and is followed by the file
                    // path.
                    Loginfo.Description = "检查KIS业务版的存货资料完成."
                                        + " 存在“计量单位”为空的存货资料，不支持K3的升级处理,请手动更新以下数据后再升级."
                                        + "共" + dt.Rows.Count.ToString() 
                                        + "条数据," + "见文件:" + LogFile;
                    Loginfo.LogFile = strLogFile;

                    //是否返回更改
                    blReturnModifyDataComplete = false;

                    // The field was set to false just above, so when rows are found the else
                    // branch runs and the entry gets Ignore.
                    if (blReturnModifyDataComplete)
                    {
                        Loginfo.Type = LogType.Information;
                        Loginfo.FailStatus = OnFailStauts.Continue;
                    }
                    else
                    {                        
                        Loginfo.Type = LogType.Information;  
                        Loginfo.FailStatus = OnFailStauts.Ignore;  
                    }
                    // The export happens after the status is chosen. If it throws, the catch
                    // overwrites Type and Description but keeps the LogFile name.
                    LogExcel.ExportExcel(LogFile, strLogFile, dt);
                }
                else
                {
                    // No export happens and LogFile stays unset, so a clean result has no attached
                    // file.
                    Loginfo.Description = "检查KIS业务版的存货资料完成." + "不存在“计量单位”为空的存货资料!";
                    Loginfo.Type = LogType.Information;
                    Loginfo.FailStatus = OnFailStauts.Continue;
                }
                log.Add(Loginfo);
                return log;
            }
            catch (Exception ex)
            {
                // This catches failures from the query, the description build and the export
                // alike. Each ends as one Exception entry with the message text.
                Loginfo.Type = LogType.Exception;
                Loginfo.Description = "检查KIS业务版的存货资料出现异常错误:" + ex.Message.ToString();
                log.Add(Loginfo);
                return log;
            }
            finally
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// Lists the items that are missing a sales revenue account or a cost of sales account. When
    /// any are found, the entry gets Ignore, the same as the unit check.
    /// </summary>
    public class SCMDataCheckItemAcct
    {
        //是否升级完成后返回更改数据
        private bool blReturnModifyDataComplete;

        /// <summary>
        /// This value is only written. CheckItemAcct sets the field itself before it reads it.
        /// </summary>
        public bool ReturnModifyDataComplete
        {
            set
            {
                blReturnModifyDataComplete = value;
            }
        }

        #region 存货资料的销售收入科目和销售成本科目
        /// <summary>
        /// 检查KIS业务版的存货资料(销售收入和成本科目)
        /// </summary>
        /// <returns> 存货资料检查日志集合</returns>
        public LogInfoCollection CheckItemAcct(string srcdb, string destdb, string LogFile)
        {
            string strSql = "";
            string strLogFile = "供应链数据检查.销售收入和成本科目";
            LogInfoCollection log = new LogInfoCollection();
            LogInfo Loginfo = new LogInfo();

            try
            {
                Loginfo.TableName = "检查KIS7.5业务版的存货资料(销售收入和成本科目)";

                // The conditions are joined by OR, so an item is listed once even when both
                // accounts are empty.
                strSql = "select FItemID as 物料代码,FItemName as 物料名称 from KIS_ICItem " 
                         + " where FSaleAcctID is null or FSaleAcctID='' or "
                         + " FCOGSAcctID is null or FCOGSAcctID='' order by FItemID,FItemName";
                // For example, an item with FSaleAcctID filled and FCOGSAcctID NULL is returned,
                // because one OR branch is enough.
                DataTable dt = OperateData.GetDataTable(destdb, strSql);
                if (dt.Rows.Count > 0)
                {
                    Loginfo.Description = "检查KIS业务版的存货资料完成."
                                        +" 存在“销售收入和成本科目”为空的存货资料，不支持K3的升级处理,请手动更新以下数据后再升级."
                                        + "共" + dt.Rows.Count.ToString() 
                                        + "条数据," + "见文件:" + LogFile;
                    Loginfo.LogFile = strLogFile;
                    
                    //是否返回更改
                    blReturnModifyDataComplete = false;

                    // Because blReturnModifyDataComplete is assigned false on the line before,
                    // found rows always lead to Information with Ignore here.
                    if (blReturnModifyDataComplete)
                    {
                        Loginfo.Type = LogType.Information;
                        Loginfo.FailStatus = OnFailStauts.Continue;
                    }
                    else
                    {
                        Loginfo.Type = LogType.Information;
                        Loginfo.FailStatus = OnFailStauts.Ignore; 
                    }
                    // The rows go to the same LogFile as the other checks but under this check's
                    // own strLogFile name, so the checks' exports are kept apart by name.
                    LogExcel.ExportExcel(LogFile, strLogFile, dt);
                }
                else
                {
                    // Continue with no export is the result when every item has both accounts.
                    Loginfo.Description = "检查KIS业务版的存货资料完成." + "不存在“销售收入和成本科目”为空的存货资料!";
                    Loginfo.Type = LogType.Information;
                    Loginfo.FailStatus = OnFailStauts.Continue;
                }
                log.Add(Loginfo);
                return log;
            }
            catch (Exception ex)
            {
                // The exception message is appended as is. The TableName set earlier stays on the
                // entry, which tells the reader which check failed.
                Loginfo.Type = LogType.Exception;
                Loginfo.Description = "检查KIS业务版的存货资料出现异常错误:" + ex.Message.ToString();
                log.Add(Loginfo);
                return log;
            }
            finally
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// Finds item codes that contain characters the target does not accept. The result is only a
    /// Warning with Continue, because the log says these symbols are replaced automatically.
    /// </summary>
    public class SCMDataCheckItemChar
    {
        #region 存货资料特殊符号
        /// <summary>
        /// 检查KIS业务版的存货资料(特殊符号)
        /// </summary>
        /// <returns> 存货资料检查日志集合</returns>
        public LogInfoCollection CheckItemChar(string srcdb, string destdb, string LogFile)
        {
            string strSql = "";
            string strLogFile = "供应链数据检查.存货特殊符号";
            LogInfoCollection log = new LogInfoCollection();
            LogInfo Loginfo = new LogInfo();

            try
            {

                Loginfo.TableName = "检查KIS7.5业务版的存货资料(特殊符号)...";

                // Inside LIKE, a bracket makes the character literal. [_] and [%] would otherwise
                // be wildcards, and [''] is an escaped single quote. "--" is matched as a plain
                // two-character run.
                strSql = "select FItemID as 物料代码,FItemName as 物料名称 from KIS_ICItem " 
                         +" where FItemID like '%[?]%' or FItemID like '%--%' or FItemID like '%['']%' "
                         +" or FItemID like '%[_]%' or FItemID like '%[%]%' or FItemID like '%[|]%' or"
                         +" FItemID like '%[\"]%' order by FItemID,FItemName";                
                // Only FItemID is tested, while FItemName is returned just for display in the
                // export.
                DataTable dt = OperateData.GetDataTable(destdb, strSql);
                if (dt.Rows.Count > 0)
                {
                    // Unlike the unit and account checks, the entry here uses Warning rather than
                    // Information.
                    Loginfo.Description = "检查KIS业务版的存货资料完成."
                                       +  "存货资料存在K3不支持的特殊符号,系统将自动更新这些符号." 
                                       + "共" + dt.Rows.Count.ToString() 
                                       + "条数据," + "见文件:" + LogFile;
                    Loginfo.LogFile = strLogFile;
                    Loginfo.Type = LogType.Warning;
                    Loginfo.FailStatus = OnFailStauts.Continue;

                    // Export happens only on this branch, after the entry's fields are set.
                    LogExcel.ExportExcel(LogFile, strLogFile, dt);
                }
                else
                {
                    Loginfo.Description = "检查KIS业务版的存货资料完成." + "不存在K3不支持的特殊符号!";
                    // With no matching codes the entry drops back to Information, so a clean table
                    // gives no Warning.
                    Loginfo.Type = LogType.Information;
                    Loginfo.FailStatus = OnFailStauts.Continue;
                }
                log.Add(Loginfo);
                return log;
            }
            catch (Exception ex)
            {
                // A failed query or export replaces any Warning already set with Exception, and
                // the description is rewritten with the message.
                Loginfo.Type = LogType.Exception;
                Loginfo.Description = "检查KIS业务版的存货资料出现异常错误:" + ex.Message.ToString();
                log.Add(Loginfo);
                return log;
            }
            finally
            {
            }
        }
        #endregion
    }

    #endregion
