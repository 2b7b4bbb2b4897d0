/*
 * Runs a series of checks against the base data in the source database given by srcdb. Each public
 * method sends one or more SELECT queries through OperateData.GetDataTable, passes any result rows
 * to LogExcel.ExportExcel with the path in logFilePath, and returns a new LogInfoCollection
 * holding exactly one LogInfo that describes the outcome. The class keeps no fields, so the
 * methods share no state and can be called in any order or repeated. Exceptions raised inside a
 * method's try block are caught and returned as an exception-typed entry instead of being thrown.
 * Most checks mark their entry to continue, but CheckAccountUnit and CheckKISAcctContactItem mark
 * it to stop when they find rows.
 */
using System;
using System.Data;

namespace Kingdee.VALDEZA.Solution
{
    /// <summary>
    /// Has no fields or constructor logic. Each method builds its own LogInfo and collection, so
    /// results reach the caller only through the returned collection and the Excel export.
    /// </summary>
    public class BaseDataCheck
    {

        #region 检查基础数据


        /// <summary>
        /// Lists every FUser value in KIS_SysUsers, sorted by name. When there are rows, it exports
        /// them and reports the count. When the table is empty, it reports that and exports
        /// nothing.
        /// </summary>
        public LogInfoCollection CheckKISUser(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            // The same label becomes LogInfo.LogFile and the second argument to ExportExcel, so
            // the log entry and the export carry identical text.
            string logFile = "基础资料.用户";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            // A single LogInfo serves both the success path and the exception path. Any field set
            // before an exception stays set. For example, if ExportExcel throws, LogFile is
            // already assigned, while Description is overwritten by the catch.
            LogInfo logInfo = new LogInfo();
            try
            {
                // TableName holds a progress caption, not a table name. It is assigned before the
                // query, so it also survives into an exception entry.
                logInfo.TableName = "进行用户的检查...";
                // The Chinese alias becomes the DataTable column name handed to ExportExcel.
                strSQL = "select FUser as 用户名称 from KIS_SysUsers order by FUser";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                // With zero rows, ExportExcel is never called and LogFile is left unassigned. Only
                // a non-empty result produces an export for this label.
                if (dt.Rows.Count > 0)
                {
                    // The description is built before the export runs. If the export fails, the
                    // catch replaces this text with the error message.
                    logInfo.Description = "用户的检查完成,用户表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "用户的检查完成.用户表中无数据!";
                }
                // Assigned after the if/else, so both the found and the empty branch end as slump
                // with 继续. In this method, rows are reported for information and do not block.
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                // The catch assigns only Type and Description. FailStatus is not touched on this
                // path, so it keeps whatever value LogInfo holds at that point.
                logInfo.Type = LogType.exception;
                logInfo.Description = "用户的检查出现异常错误:" + ex.Message;
                // A failure still produces exactly one entry, so callers always receive a
                // one-element collection.
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }


        /// <summary>
        /// Follows the same flow as CheckKISUser, but reads kis_glcy and exports currency code and
        /// name pairs ordered by code.
        /// </summary>
        public LogInfoCollection CheckKISCurrency(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.币别";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行币别的检查...";
                // Two columns are selected here, so the export gets a code column and a name
                // column rather than the single column of the user check.
                strSQL = "SELECT FCYID as 币别代码,FCYName as 币别名称  FROM kis_glcy order by FCYID";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "币别的检查完成,币别表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "币别的检查完成.币别表中无数据!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "币别的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Follows the same flow, over KIS_GLVchGroup. Each FGroup value is exported in sorted
        /// order, and the count is the number of rows in that table.
        /// </summary>
        public LogInfoCollection CheckKISGLVchGroup(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.凭证字";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行凭证字的检查...";
                strSQL = "select FGroup as 凭证字名称 from KIS_GLVchGroup order by FGroup";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "凭证字的检查完成,凭证字表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "凭证字的检查完成.凭证字表中无数据!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "凭证字的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Follows the same flow, over KIS_GLSettle. It exports FSettCode sorted by that same
        /// column.
        /// </summary>
        public LogInfoCollection CheckKISGLSettle(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.结算方式";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行结算方式的检查...";
                strSQL = "select FSettCode as 结算方式名称 from KIS_GLSettle order by FSettCode";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "结算方式的检查完成,结算方式表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "结算方式的检查完成.结算方式表中无数据!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "结算方式的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Follows the same flow, over KIS_GLUnit, but with a DISTINCT selection.
        /// </summary>
        public LogInfoCollection CheckKISGLUnit(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.计量单位";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行计量单位的检查...";
                // DISTINCT collapses repeated FUnit values, so the reported count is the number of
                // distinct unit names, not the number of rows. For example, rows holding kg, kg
                // and pcs give a count of 2.
                strSQL = "select Distinct(FUnit) as 计量单位名称 from KIS_GLUnit order by FUnit";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "计量单位的检查完成,计量单位表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "计量单位的检查完成.计量单位表中无数据!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "计量单位的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Follows the same flow, over KIS_GLEmpGroup.
        /// </summary>
        public LogInfoCollection CheckKISGLEmpGroup(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.职员类别";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行职员类别的检查...";
                // Sorting uses FEmpGroupID, which is not selected. The export is ordered by ID but
                // shows only names.
                strSQL = "select FEmpGroupName as 职员类别名称 from KIS_GLEmpGroup order by FEmpGroupID";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "职员类别的检查完成,职员类别表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "职员类别的检查完成.职员类别表中无数据!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "职员类别的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Follows the same flow, over KIS_GLDuty.
        /// </summary>
        public LogInfoCollection CheckKISGLDuty(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.职员职务";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行职员职务的检查...";
                // Ordered by FDuty, which does not appear in the output, so the name column is not
                // alphabetical unless IDs happen to follow names.
                strSQL = "select FDutyName as 职员职务名称 from KIS_GLDuty order by FDuty";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "职员职务的检查完成,职员职务表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "职员职务的检查完成.职员职务表中无数据!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "职员职务的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Follows the same flow, over KIS_GLDegree.
        /// </summary>
        public LogInfoCollection CheckKISGLDegree(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.职员文化程度";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行职员文化程度的检查...";
                // Ordered by FDegree, which is not selected, so only FDegreeName reaches the
                // export.
                strSQL = "select FDegreeName as 职员文化程度名称 from KIS_GLDegree order by FDegree";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "职员文化程度的检查完成,职员文化程度表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "职员文化程度的检查完成.职员文化程度表中无数据!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "职员文化程度的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Reads KIS_GLObj rows with FClsID 2 and exports their names ordered by Fobjid.
        /// </summary>
        public LogInfoCollection CheckKISDepartment(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.部门";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行部门的检查...";
                // ISNULL(FLevel,0)<>0 drops rows whose FLevel is NULL or 0 and keeps any other
                // value, negatives included. For example, a row with FLevel NULL becomes 0 and is
                // excluded.
                strSQL = "select FobjName as 部门名称 from KIS_GLObj where FClsID=2 " +
                        " AND ISNULL(FLevel,0)<>0 " +
                         " order by Fobjid";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "部门的检查完成,部门表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "部门的检查完成.部门表中无数据!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "部门的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same query shape as CheckKISDepartment, but for FClsID 3, with the same NULL-or-zero
        /// level filter.
        /// </summary>
        public LogInfoCollection CheckKISGLEmp(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.职员";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行职员的检查...";
                strSQL = "select FobjName as 职员名称 from KIS_GLObj where FClsID=3 "+
                        " AND ISNULL(FLevel,0)<>0 "+
                        " order by Fobjid";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "职员的检查完成,职员表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "职员的检查完成.职员表中无数据!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "职员的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Follows the same flow, over KIS_GLRegion.
        /// </summary>
        public LogInfoCollection CheckKISGLRegion(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.区域";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行区域的检查...";
                // Sorted by FRegionID, which is not part of the exported column.
                strSQL = "select FRegionName as 区域名称 from KIS_GLRegion order by FRegionID";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "区域的检查完成,区域表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "区域的检查完成.区域表中无数据!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "区域的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same KIS_GLObj pattern, for FClsID 1. It exports both Fobjid and FobjName so each code
        /// can be matched to its name.
        /// </summary>
        public LogInfoCollection CheckKISContact(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.往来单位";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行往来单位的检查...";
                // The level filter matches the department and employee checks, so the same rows
                // are excluded here.
                strSQL = "select Fobjid as 往来单位代码,FobjName as 往来单位名称 from KIS_GLObj where FClsID=1 "+
                        " AND ISNULL(FLevel,0)<>0 "+
                         " order by Fobjid";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "往来单位的检查完成,往来单位表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "往来单位的检查完成.往来单位表中无数据!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "往来单位的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Narrows the FClsID 1 listing to codes that contain certain characters. When any exist,
        /// it exports them and says they will be replaced. The method itself only reads and
        /// exports.
        /// </summary>
        public LogInfoCollection CheckKISContactSpecItem(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.往来单位特殊符号";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行往来单位(特殊符号)的检查...";
                // Each LIKE pattern looks for one of these in Fobjid: ?, a doubled hyphen, an
                // apostrophe, _, %, | or a double quote. Square brackets make _ and % match
                // literally instead of acting as wildcards. The doubled apostrophe is one
                // apostrophe inside the SQL literal, and \" is the C# escape for a double quote.
                // For example, 01_02 matches through '%[_]%', but 01-02 does not, because only two
                // hyphens in a row match.
                strSQL = "select Fobjid as 往来单位代码,FobjName as 往来单位 "+
                    " from KIS_GLObj where FClsID=1 "+
                    " AND ISNULL(FLevel,0)<>0 "+
                    " and (Fobjid like '%[?]%' or Fobjid like '%--%' or Fobjid like '%['']%' " +
                    " or Fobjid like '%[_]%' or Fobjid like '%[%]%' or Fobjid like '%[|]%' or Fobjid like '%[\"]%') " +
                     " order by Fobjid";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    // Found rows still end as slump with 继续 below, so this check reports the
                    // symbols without stopping the run.
                    logInfo.Description = "往来单位的检查完成,存在K3不支持的特殊符号,系统将自动更新这些符号." + "共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "往来单位的检查完成.不存在K3不支持的特殊符号!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "往来单位进行特殊符号检查时出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Joins KIS_GLCls to KIS_GLobj on FClsID. It keeps classes whose FObjTableName matches
        /// 'Cstm_%' and objects whose level is neither NULL nor 0, and exports class name, object
        /// name and level.
        /// </summary>
        public LogInfoCollection CheckKISUserDefineItem(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.自定义核算项目";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行自定义核算项目的检查...";
                // In LIKE, the underscore in 'Cstm_%' is a single-character wildcard, so any name
                // starting with Cstm followed by at least one character matches. The query has no
                // ORDER BY, so it does not fix the row order of the export.
                strSQL = "select t1.FClsName as 自定义核算项目类别,t2.FObjName as 自定义核算项目名称,t2.FLevel as 自定义核算项目级次 "+
                            " from  KIS_GLCls t1,KIS_GLobj t2 "+
                            " where t1.FClsID=t2.FClsID "+
                            " and t1.FObjTableName like 'Cstm_%' "+
                            " and ISNULL(t2.FLevel,0)<>0";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "自定义核算项目的检查完成,总共有" + dt.Rows.Count.ToString() + "条自定义核算项目数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "自定义核算项目的检查完成.无自定义核算项目数据!";
                }

                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "自定义核算项目的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }



        /// <summary>
        /// Runs two consistency passes over the custom accounting items and gathers findings into
        /// an in-memory table. The table is exported only when at least one finding exists. Both
        /// passes add to the same table, and the first pass's rows come before the second's.
        /// </summary>
        public LogInfoCollection CheckKISUserDefineItemCorrect(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.自定义核算项目数据一致性";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            // Each Columns.Add(name) call creates a string-typed column. Values such as FObjID are
            // stored as strings, whatever type the source query returns.
            DataTable dt = new DataTable();
            dt.Columns.Add("FClsID");
            dt.Columns.Add("FClsName");
            dt.Columns.Add("FObjID");
            dt.Columns.Add("FObjName");
            dt.Columns.Add("FDescription");
            // This caption row holds the Chinese headers and is added before the try block, so it
            // is always row 0. Any count taken from this table has to subtract one.
            DataRow row1 = dt.NewRow();
            row1.BeginEdit();
	        row1["FClsID"] = "自定义核算项目类别代码";
	        row1["FClsName"] = "核算项目类别名称";
	        row1["FObjID"] = "自定义核算项目代码";
	        row1["FObjName"] = "自定义核算项目名称";
	        row1["FDescription"] = "数据不一致说明";
            row1.EndEdit();
	        dt.Rows.Add(row1);
            // Any finding in either pass clears this flag, and the flag decides whether to export.
            // The row count cannot serve that purpose, because it never drops below 1 here.
            Boolean bAllOK = true;
            try
            {
                logInfo.TableName = "进行自定义核算项目(数据一致性)的检查...";
                // Pass one finds KIS_GLobj rows whose FClsID has no matching class in KIS_GLCls.
                // If the subquery returns any NULL FClsID, NOT IN matches nothing, and this pass
                // finds no rows.
                strSQL = "select FClsID, FObjID, FObjName from  KIS_GLobj where FClsID not in (select FClsID from KIS_GLCls)";
                DataTable dtInconsistItem = OperateData.GetDataTable(srcdb, strSQL);
                if (dtInconsistItem.Rows.Count > 0)
                {
                    bAllOK = false;
                    foreach (DataRow row in dtInconsistItem.Rows)
                    {
                        row1 = dt.NewRow();
                        row1.BeginEdit();
                        // FClsName is left empty because no class row exists to supply a name.
                        row1["FClsID"] = row["FClsID"].ToString();
                        row1["FClsName"] = "";
                        row1["FObjID"] = row["FObjID"];
                        row1["FObjName"] = row["FObjName"];
                        row1["FDescription"] = "核算项目类别表不存在该类别数据";
                        row1.EndEdit();
                        dt.Rows.Add(row1);
                    }
                }
                // Pass two looks at every class whose object table name matches 'Cstm_%'. It
                // compares the count of that class's items in KIS_GLobj with the count of rows in
                // its own detail table.
                strSQL = "SELECT FClsID,FClsName,FObjTableName FROM KIS_GLCls WHERE FObjTableName like 'Cstm_%' ORDER BY FClsID";
                dtInconsistItem = OperateData.GetDataTable(srcdb, strSQL);
                if (dtInconsistItem.Rows.Count > 0)
                {
                    int nMainCount = 0;
                    int nAuxCount = 0;
                    foreach (DataRow row in dtInconsistItem.Rows)
                    {
                        // Convert.ToInt32 turns the class ID into a number before it is
                        // concatenated into the SQL text. FLevel>0 excludes NULL, 0 and negative
                        // levels, so this filter is stricter than the ISNULL(FLevel,0)<>0 used in
                        // the listing checks.
                        strSQL = "select count(*) as Count from  KIS_GLobj where FLevel>0 and FClsID=" + Convert.ToInt32(row["FClsID"]);
                        DataTable dtTablecountMain = OperateData.GetDataTable(srcdb, strSQL);
                        // The unboxing cast succeeds only if the count column arrives as Int32. A
                        // query error or a different type throws, and the catch below handles it.
                        nMainCount = (Int32)dtTablecountMain.Rows[0]["Count"];
                        // The detail table name is built as Kis_ plus FObjTableName inside square
                        // brackets. Doubling any ] keeps the whole name inside one bracketed
                        // identifier. For example, Cstm_Proj gives select count(*) as Count from
                        // [Kis_Cstm_Proj].
                        strSQL = "select count(*) as Count from  [Kis_" + row["FObjTableName"].ToString().Replace("]", "]]") + "]";
                        DataTable dtTablecountAux = OperateData.GetDataTable(srcdb, strSQL);
                        nAuxCount = (Int32)dtTablecountAux.Rows[0]["Count"];
                        // Only the totals are compared, so two tables with equal counts but
                        // different members pass. For example, 5 main items against 4 detail rows
                        // adds one finding for that class.
                        if (nMainCount != nAuxCount)
                        {
                            bAllOK = false;
                            row1 = dt.NewRow();
                            row1.BeginEdit();
                            row1["FClsID"] = row["FClsID"].ToString();
                            row1["FClsName"] = row["FClsName"];
                            row1["FObjID"] = "";
                            row1["FObjName"] = "";
                            row1["FDescription"] = "该自定义核算项目类别主表和明细表存在不一致数据";
                            row1.EndEdit();
                            dt.Rows.Add(row1);
                        }
                    }
                }
                // Example: two orphan objects from pass one and one mismatched class from pass two
                // leave four rows including the caption, and the description reports 3.
                if (!bAllOK)
                {
                    // The first row is the caption row, so it is not counted.
                    logInfo.Description = "自定义核算项目(数据一致性)的检查完成,总共有" + (dt.Rows.Count - 1).ToString() + "条自定义核算项目(数据一致性)数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    // The exported table still contains the caption row as its first data row.
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    // Reached only when neither pass found anything. No export is made, and
                    // LogFile stays unassigned.
                    logInfo.Description = "自定义核算项目(数据一致性)的检查完成.无自定义核算项目(数据一致性)数据!";
                }

                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "自定义核算项目(数据一致性)的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Lists every account code and name in KIS_GLAcct ordered by code, using the same flow as
        /// the other listing checks.
        /// </summary>
        public LogInfoCollection CheckKISGLAcct(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.会计科目";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行会计科目的检查...";
                strSQL = "select FAcctID as 会计科目代码,FAcctName as 会计科目名称 from KIS_GLAcct order by FAcctID";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "会计科目的检查完成,会计科目表中共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "会计科目的检查完成.会计科目表中无数据!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "会计科目的检查出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Applies the character search from CheckKISContactSpecItem to FAcctID in KIS_GLAcct.
        /// There is no level filter, so every account row is tested.
        /// </summary>
        public LogInfoCollection CheckKISAcctSpecItem(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "基础资料.会计科目特殊符号";
            string excelFile = logFilePath;
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "进行会计科目(特殊符号)的检查...";
                // The patterns match ?, a doubled hyphen, an apostrophe, _, %, | or a double quote
                // anywhere in the code. Brackets make _ and % literal.
                strSQL = "select FAcctID as 会计科目代码,FAcctName as 会计科目名称 from KIS_GLAcct "+
                        " where FAcctID like '%[?]%' or FAcctID like '%--%' or FAcctID like '%['']%' " +
                        "  or FAcctID like '%[_]%' or FAcctID like '%[%]%' or FAcctID like '%[|]%' or FAcctID like '%[\"]%' " +
                        " order by FAcctID";
                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    // Found rows are reported but still end as slump with 继续 after the if/else, so
                    // the run continues.
                    logInfo.Description = "会计科目的检查完成,存在K3不支持的特殊符号,系统将自动更新这些符号."+ "共" + dt.Rows.Count.ToString() + "条数据,见文件:" + excelFile;
                    logInfo.LogFile = logFile;
                    LogExcel.ExportExcel(excelFile, logFile, dt);
                }
                else
                {
                    logInfo.Description = "会计科目的检查完成.不存在K3不支持的特殊符号!";
                }
                logInfo.Type = LogType.slump;
                logInfo.FailStatus = OnFailStauts.继续;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "会计科目进行特殊符号检查时出现异常错误:" + ex.Message;
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Finds accounts with FQtyAux equal to 1 whose FUnit is NULL or blank. Found rows make
        /// this entry a stopping result. It writes to logFilePath directly rather than through a
        /// local copy.
        /// </summary>
        public LogInfoCollection CheckAccountUnit(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "会计科目检查.计量单位";
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "检查KIS7.5会计科目(计量单位)...";
                // isnull(FUnit,'')='' treats NULL and the empty string alike. A unit holding only
                // spaces also compares equal to '' under SQL Server's padded string comparison.
                strSQL = "select FAcctID as 科目代码,FAcctName as 科目名称 from KIS_GLAcct  " +
                         "where isnull(FUnit,'')='' and isnull(FQtyAux,0)=1 " +
                         "order by FAcctID ";

                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "会计科目设置为数量金额核算的情况,存在计量单位为空的会计科目，不支持K3的升级处理, 需要后续手工指定后方可升级." + "明细共" + dt.Rows.Count.ToString() + "条数据,见文件:" + logFilePath;
                    logInfo.LogFile = logFile;
                    // Only this branch sets 终止. Type is not assigned here, so it keeps whatever
                    // value LogInfo starts with, unlike the listing checks, which always set
                    // slump.
                    logInfo.FailStatus = OnFailStauts.终止;
                    LogExcel.ExportExcel(logFilePath, logFile, dt);
                }
                else
                {
                    logInfo.Description = "KIS会计科目检查完成.会计科目设置为数量金额核算的情况,不存在计量单位为空的会计科目!";
                    // Type and FailStatus are set inside the else, not after the if/else. Only the
                    // empty result is explicitly marked slump with 继续.
                    logInfo.Type = LogType.slump;
                    logInfo.FailStatus = OnFailStauts.继续;
                }
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "检查KIS会计科目(计量单位)出现异常错误:" + ex.Message.ToString();
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }


        /// <summary>
        /// Finds accounts with FTrans nonzero where FClsID, FCustomer, FDepartment and FEmployee
        /// are all NULL or 0. Found rows are exported but still marked 继续, so they do not stop the
        /// run.
        /// </summary>
        public LogInfoCollection CheckAccountContactItem(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "会计科目.往来业务核算项目";
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "检查KIS7.5会计科目(往来业务核算项目)...";
                // Example: an account with FTrans 1, FClsID 0, FCustomer 0, FDepartment NULL and
                // FEmployee 0 is listed. Setting FDepartment to 1 removes it, because one nonzero
                // field is enough to exclude the row.
                strSQL = "select FAcctID as 科目代码,FAcctName as 科目名称 from KIS_GLAcct  " +
                         "where isnull(FTrans,0)<>0 and isnull(FClsID,0)=0 " +
                         " and isnull(FCustomer,0)=0 and isnull(FDepartment,0)=0 and isnull(FEmployee,0)=0 " +
                         "order by FAcctID ";


                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "会计科目设置为往来业务核算的情况,存在核算项目为空的会计科目，而K3要求进行往来业务核算的科目必须有核算项目，因此升级时将取消下列科目往来业务核算选项," + "明细共" + dt.Rows.Count.ToString() + "条数据,见文件:" + logFilePath;
                    logInfo.LogFile = logFile;
                    // FailStatus is set explicitly on the found branch, but Type is not, so it
                    // keeps the LogInfo starting value.
                    logInfo.FailStatus = OnFailStauts.继续;
                    LogExcel.ExportExcel(logFilePath, logFile, dt);
                }
                else
                {
                    logInfo.Description = "KIS会计科目检查完成.设置为往来业务核算的情况,不存在核算项目为空的会计科目!";
                    logInfo.Type = LogType.slump;
                    logInfo.FailStatus = OnFailStauts.继续;
                }
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                logInfo.Type = LogType.exception;
                logInfo.Description = "检查KIS会计科目(往来业务核算项目)出现异常错误:" + ex.Message.ToString();
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Finds accounts whose FCustomer equals exactly 1. Any other value, including 2, is not
        /// matched. Found rows make the entry a stopping result.
        /// </summary>
        public LogInfoCollection CheckKISAcctContactItem(string srcdb, string destdb, string logFilePath)
        {
            string strSQL = "";
            string logFile = "会计科目检查.往来单位";
            LogInfoCollection logInfoColItems = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            try
            {
                logInfo.TableName = "检查KIS7.5会计科目(往来单位)...";
                // isnull maps NULL to 0, so accounts with no FCustomer value never match.
                strSQL = "select FAcctID as 科目代码,FAcctName as 科目名称 from KIS_GLAcct " +
                         "where isnull(FCustomer,0) =1 " +
                         "order by FAcctID ";

                DataTable dt = OperateData.GetDataTable(srcdb, strSQL);
                if (dt.Rows.Count > 0)
                {
                    logInfo.Description = "存在核算项目设置为往来单位的会计科目，不支持K3的升级处理,需要后续手工指定后方可升级." + "明细共" + dt.Rows.Count.ToString() + "条数据,见文件:" + logFilePath;
                    logInfo.LogFile = logFile;
                    // Like CheckAccountUnit, this branch marks the entry 终止 and leaves Type
                    // unassigned.
                    logInfo.FailStatus = OnFailStauts.终止;
                    LogExcel.ExportExcel(logFilePath, logFile, dt);
                }
                else
                {
                    logInfo.Description = "KIS会计科目检查完成.不存在会计科目的核算项目设置为往来单位的情况!";
                    // Only the empty result is marked slump with 继续 here.
                    logInfo.Type = LogType.slump;
                    logInfo.FailStatus = OnFailStauts.继续;
                }
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            catch (Exception ex)
            {
                // As in the other methods, the catch leaves FailStatus as it was, so a failure
                // here is not marked 终止.
                logInfo.Type = LogType.exception;
                logInfo.Description = "检查KIS会计科目(往来单位)出现异常错误:" + ex.Message.ToString();
                logInfoColItems.Add(logInfo);
                return logInfoColItems;
            }
            finally
            {
            }
        }

        #endregion

    }
}
