/*
 * Checks which KIS version the source database reports before a migration goes ahead, with one
 * method per accepted version. Each method builds a source connection, reads FValue of the
 * base/ServicePack row in t_SystemProfile, and compares its trimmed text with one expected value.
 * It returns a collection holding one entry: 完成 on a match, otherwise 错误 with fail status 停止. A
 * missing row and any exception both give the unsupported-database message. On success the
 * numbered methods also post a version label through LogExcel.PostLogInfo, while CheckKisVesion
 * compares only a prefix and posts nothing.
 */
using System;
using System.Data;
using Kingdee.VALDEZA.Solution;
using Kingdee.BOS.SystemFramework;

internal class BaseDataInfo
{
    /// <summary>
    /// Shared by every check method and reassigned at the start of each call before use, so a value
    /// left by an earlier call is never read.
    /// </summary>
    private KDConnectionInfo N_KdConFrom;
    private KDConnectionInfo N_KdConTo;
    private string N_StrLogFileName;
    public LogInfoCollection CheckKisVesion(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        // A single LogInfo is filled by whichever branch runs, so the returned collection holds
        // exactly that one entry.
        LogInfo log = new LogInfo();
        LogInfoCollection logInfoList = new LogInfoCollection();
        N_StrLogFileName = "CheckKisVersion.xls";

        try
        {
            string Strsql = "";
            string StrInfo = "";
            Strsql = "select FValue from t_SystemProfile where FCategory = 'base' and FKey = 'ServicePack' ";

            DataTable dtversion = OperateData.GetDataTable(N_KdConFrom, Strsql);
            log.TableName = "账套版本检查";
            // Only the first row is read. An empty result means the profile row is absent, and the
            // database is treated as unsupported rather than as the wrong version.
            if (dtversion.Rows.Count > 0)
            {
                // Trim runs before Substring, so surrounding spaces don't shift the prefix. A
                // trimmed value shorter than six characters makes Substring throw, which lands in
                // the catch and yields the unsupported message rather than the version-mismatch
                // one.
                StrInfo = dtversion.Rows[0]["FValue"].ToString().Trim().Substring(0, 6);
                if (StrInfo == "3.0.03")
                {
                    log.Description = "源账套当前的版本是：KIS12.0专业版";
                    log.Type = LogType.完成;
                }
                else
                {
                    log.Description = "源账套不是KIS专业版12.0,不能迁移!";
                    log.Type = LogType.错误;
                    log.FailStatus = OnFailStauts.停止;
                }
            }
            else
            {
                log.Description = "源账套不是当前方案支持的KIS账套,不能迁移!";
                log.Type = LogType.错误;
                log.FailStatus = OnFailStauts.停止;
            }
            dtversion.Dispose();
            logInfoList.Add(log);
            return logInfoList;
        }

        catch (Exception)
        {
            // Any exception from the connection, the query or Substring ends here. The exception
            // itself is discarded and a fixed stopping error is returned instead.
            log.TableName = "账套版本检查";
            log.Description = "账套版本检查：源账套不是当前方案支持的KIS账套,不能迁移!";
            log.Type = LogType.错误;
            log.FailStatus = OnFailStauts.停止;
            logInfoList.Add(log);
            return logInfoList;
        }

    }

    public LogInfoCollection CheckKisVesion120(string StrConnectFrom)
    {
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;

        LogInfo log = new LogInfo();
        LogInfoCollection logInfoList = new LogInfoCollection();

        try
        {
            string Strsql = "";
            Strsql = "select FValue from t_SystemProfile where FCategory = 'base' and FKey = 'ServicePack' ";

            DataTable dtversion = OperateData.GetDataTable(N_KdConFrom, Strsql);
            log.TableName = "账套版本检查";
            if (dtversion.Rows.Count > 0)
            {
                string StrInfo = dtversion.Rows[0]["FValue"].ToString().Trim();
                if (StrInfo == "3.0.03.01")
                {
                    log.Description = "源账套当前的版本是：KIS12.0专业版";
                    log.Type = LogType.完成;
                    // The version label is posted only on a match; mismatches and failures post
                    // nothing, so the returned collection is their only record.
                    LogExcel.PostLogInfo("版本:12.0");
                }
                else
                {
                    log.Description = "源账套不是KIS专业版12.0,不能迁移!";
                    log.Type = LogType.错误;
                    log.FailStatus = OnFailStauts.停止;
                }
            }
            else
            {
                // This wording differs from the mismatch branch: no ServicePack row at all means
                // the database is not a supported KIS database, not merely the wrong version.
                log.Description = "源账套不是当前方案支持的KIS账套,不能迁移!";
                log.Type = LogType.错误;
                log.FailStatus = OnFailStauts.停止;
            }
            dtversion.Dispose();
            logInfoList.Add(log);
            return logInfoList;
        }

        catch (Exception)
        {
            log.TableName = "账套版本检查";
            // As in CheckKisVesion, the exception is dropped and the fixed unsupported message is
            // returned with fail status 停止.
            log.Description = "账套版本检查：源账套不是当前方案支持的KIS账套,不能迁移!";
            log.Type = LogType.错误;
            log.FailStatus = OnFailStauts.停止;
            logInfoList.Add(log);
            return logInfoList;
        }

    }

    public LogInfoCollection CheckKisVesion121(string StrConnectFrom)
    {
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;

        LogInfo log = new LogInfo();
        LogInfoCollection logInfoList = new LogInfoCollection();

        try
        {
            string Strsql = "";
            Strsql = "select FValue from t_SystemProfile where FCategory = 'base' and FKey = 'ServicePack' ";

            DataTable dtversion = OperateData.GetDataTable(N_KdConFrom, Strsql);
            log.TableName = "账套版本检查";
            if (dtversion.Rows.Count > 0)
            {
                string StrInfo = dtversion.Rows[0]["FValue"].ToString().Trim();
                if (StrInfo == "3.0.03.02")
                {
                    log.Description = "源账套当前的版本是：KIS12.1专业版";
                    log.Type = LogType.完成;
                    LogExcel.PostLogInfo("版本:12.1");
                }
                else
                {
                    log.Description = "源账套不是KIS专业版12.1,不能迁移!";
                    log.Type = LogType.错误;
                    log.FailStatus = OnFailStauts.停止;
                }
            }
            else
            {
                log.Description = "源账套不是当前方案支持的KIS账套,不能迁移!";
                log.Type = LogType.错误;
                log.FailStatus = OnFailStauts.停止;
            }
            dtversion.Dispose();
            logInfoList.Add(log);
            return logInfoList;
        }

        catch (Exception)
        {
            log.TableName = "账套版本检查";
            log.Description = "账套版本检查：源账套不是当前方案支持的KIS账套,不能迁移!";
            log.Type = LogType.错误;
            log.FailStatus = OnFailStauts.停止;
            logInfoList.Add(log);
            return logInfoList;
        }

    }

    public LogInfoCollection CheckKisVesion122(string StrConnectFrom)
    {
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;

        LogInfo log = new LogInfo();
        LogInfoCollection logInfoList = new LogInfoCollection();

        try
        {
            string Strsql = "";
            Strsql = "select FValue from t_SystemProfile where FCategory = 'base' and FKey = 'ServicePack' ";

            DataTable dtversion = OperateData.GetDataTable(N_KdConFrom, Strsql);
            log.TableName = "账套版本检查";
            if (dtversion.Rows.Count > 0)
            {
                string StrInfo = dtversion.Rows[0]["FValue"].ToString().Trim();
                if (StrInfo == "3.0.03.03")
                {
                    log.Description = "源账套当前的版本是：KIS12.2专业版";
                    log.Type = LogType.完成;
                    LogExcel.PostLogInfo("版本:12.2");
                }
                else
                {
                    log.Description = "源账套不是KIS专业版12.2,不能迁移!";
                    log.Type = LogType.错误;
                    log.FailStatus = OnFailStauts.停止;
                }
            }
            else
            {
                log.Description = "源账套不是当前方案支持的KIS账套,不能迁移!";
                log.Type = LogType.错误;
                log.FailStatus = OnFailStauts.停止;
            }
            dtversion.Dispose();
            logInfoList.Add(log);
            return logInfoList;
        }

        catch (Exception)
        {
            log.TableName = "账套版本检查";
            log.Description = "账套版本检查：源账套不是当前方案支持的KIS账套,不能迁移!";
            log.Type = LogType.错误;
            log.FailStatus = OnFailStauts.停止;
            logInfoList.Add(log);
            return logInfoList;
        }

    }

    public LogInfoCollection CheckKisVesion123(string StrConnectFrom)
    {
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;

        LogInfo log = new LogInfo();
        LogInfoCollection logInfoList = new LogInfoCollection();

        try
        {
            string Strsql = "";
            Strsql = "select FValue from t_SystemProfile where FCategory = 'base' and FKey = 'ServicePack' ";

            DataTable dtversion = OperateData.GetDataTable(N_KdConFrom, Strsql);
            log.TableName = "账套版本检查";
            if (dtversion.Rows.Count > 0)
            {
                string StrInfo = dtversion.Rows[0]["FValue"].ToString().Trim();
                if (StrInfo == "3.0.03.04")
                {
                    log.Description = "源账套当前的版本是：KIS12.3专业版";
                    log.Type = LogType.完成;
                    LogExcel.PostLogInfo("版本:12.3");
                }
                else
                {
                    log.Description = "源账套不是KIS专业版12.3,不能迁移!";
                    log.Type = LogType.错误;
                    log.FailStatus = OnFailStauts.停止;
                }
            }
            else
            {
                log.Description = "源账套不是当前方案支持的KIS账套,不能迁移!";
                log.Type = LogType.错误;
                log.FailStatus = OnFailStauts.停止;
            }
            dtversion.Dispose();
            logInfoList.Add(log);
            return logInfoList;
        }

        catch (Exception)
        {
            log.TableName = "账套版本检查";
            log.Description = "账套版本检查：源账套不是当前方案支持的KIS账套,不能迁移!";
            log.Type = LogType.错误;
            log.FailStatus = OnFailStauts.停止;
            logInfoList.Add(log);
            return logInfoList;
        }

    }

    public LogInfoCollection CheckKisVesion130(string StrConnectFrom)
    {
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;

        LogInfo log = new LogInfo();
        LogInfoCollection logInfoList = new LogInfoCollection();

        try
        {
            string Strsql = "";
            Strsql = "select FValue from t_SystemProfile where FCategory = 'base' and FKey = 'ServicePack' ";

            DataTable dtversion = OperateData.GetDataTable(N_KdConFrom, Strsql);
            log.TableName = "账套版本检查";
            if (dtversion.Rows.Count > 0)
            {
                string StrInfo = dtversion.Rows[0]["FValue"].ToString().Trim();
                if (StrInfo == "3.0.03.05")
                {
                    log.Description = "源账套当前的版本是：KIS13.0专业版";
                    log.Type = LogType.完成;
                    LogExcel.PostLogInfo("版本:13.0");
                }
                else
                {
                    log.Description = "源账套不是KIS专业版13.0,不能迁移!";
                    log.Type = LogType.错误;
                    log.FailStatus = OnFailStauts.停止;
                }
            }
            else
            {
                log.Description = "源账套不是当前方案支持的KIS账套,不能迁移!";
                log.Type = LogType.错误;
                log.FailStatus = OnFailStauts.停止;
            }
            dtversion.Dispose();
            logInfoList.Add(log);
            return logInfoList;
        }

        catch (Exception)
        {
            log.TableName = "账套版本检查";
            log.Description = "账套版本检查：源账套不是当前方案支持的KIS账套,不能迁移!";
            log.Type = LogType.错误;
            log.FailStatus = OnFailStauts.停止;
            logInfoList.Add(log);
            return logInfoList;
        }

    }


}
