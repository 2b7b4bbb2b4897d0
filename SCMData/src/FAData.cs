/*
 * Checks fixed-asset cards in the source database for a depreciation method that migration will
 * change, and reports the result as one log entry. CheckFaDate queries t_FACard for method ID 10.
 * If any card uses it, the entry becomes a 警告 with fail status 忽略 and the affected cards are
 * exported to an Excel log; otherwise a 完成 entry is returned. Failures give a 错误 entry with fail
 * status 停止.
 */
using System;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using Kingdee.BOS;
using Kingdee.VALDEZA.Solution;
using System.Data;

public class FAData
{
    private KDConnectionInfo N_KdConFrom;
    private KDConnectionInfo N_KdConTo;
    private string N_StrLogFileName;
    public LogInfoCollection CheckFaDate(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        N_KdConFrom = new KDConnectionInfo(); ;
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo logInfo = new LogInfo();
        LogInfoCollection logInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckFaDate.xls";
        string Alogfile = string.Empty;
        string strSql = string.Empty;
        DataTable result = new DataTable();
        try
        {
            //1检查固定资产折旧方法
            strSql = @"SELECT 1 FROM t_FACard WHERE FDeprMethodID = 10";//固定资产折旧方法 10 动态双倍余额递减法(按月折旧率和月初净值计提)
            result = OperateData.GetDataTable(N_KdConFrom, strSql);
            // The first query only signals whether such cards exist, so the per-card details come
            // from a second query.
            if (result != null && result.Rows.Count > 0)
            {
                Alogfile = "KIS帐套中固定资产卡片折旧方法检查";
                logInfo.Description = "使用[动态双倍余额递减法(按月折旧率和月初净值计提)]折旧方法的固定资产卡片将迁移为使用[动态双倍余额递减法(按年折旧率和年初净值计提)]来进行折旧计算";
                logInfo.FailStatus = OnFailStauts.忽略;
                logInfo.LogFile = Alogfile;
                logInfo.LogTime = DateTime.Now;
                logInfo.TableName = "固定资产检查";
                logInfo.Type = LogType.警告;

                // The second query returns card number, name and a fixed note for each card.
                // ExportExcel writes that table to StrLogFilePath under the Alogfile name, which
                // is also stored on the entry's LogFile.
                strSql = @"SELECT FAssetNumber AS 卡片编号, FAssetName AS 卡片名称,'该卡片的折旧方法将迁移为[动态双倍余额递减法(按年折旧率和年初净值计提)]' AS 描述  FROM t_FACard WHERE FDeprMethodID = 10";
                result = OperateData.GetDataTable(N_KdConFrom, strSql);
                LogExcel.ExportExcel(StrLogFilePath, Alogfile, result);
            }
            else
            {
                logInfo.Description = "源账套不存在后期单据数据使用[动态双倍余额递减法(按月折旧率和月初净值计提)]折旧方法的固定资产卡片";
                logInfo.TableName = "固定资产检查";
                logInfo.FailStatus = OnFailStauts.忽略;
                logInfo.LogTime = DateTime.Now;
                logInfo.LogFile = string.Empty;
                logInfo.Type = LogType.完成;
            }
            logInfoList.Add(logInfo);
            return logInfoList;
        }
        catch (Exception ex)
        {
            // If ExportExcel throws after the warning fields were set, this same entry keeps its
            // LogFile and LogTime while TableName, Description, Type and FailStatus are
            // overwritten.
            logInfo.TableName = "检查固定资产的数据是否合法";
            logInfo.Description = "检查固定资产的数据是否合法：" + ex.Message;
            logInfo.Type = LogType.错误;
            logInfo.FailStatus = OnFailStauts.停止;
            logInfoList.Add(logInfo);
            return logInfoList;
        }
        finally
        {
            // Runs after either return, when the returned collection is already built. Clearing
            // the connection fields means each call starts from fresh ones.
            if (result != null)
            {
                result.Dispose();
            }
            result = null;
            N_KdConFrom = null;
            N_KdConTo = null;
        }
    }
}
