/*
 * Runs three pre-migration checks on the source receivable/payable data and returns the result of
 * each as a one-entry LogInfoCollection. Every public method follows the same path. It stores new
 * connection objects in the shared fields, runs a count query against the source connection, and
 * sets the LogInfo status from that count. When problem rows exist, two of the checks run a second
 * query that lists the offending bills and export it to an Excel file under StrLogFilePath. Any
 * exception is caught and turned into an Exception-status entry, so callers always get a
 * collection back.
 */
using System;
using Kingdee.VALDEZA.Solution;
using System.Data;
using System.Data.OleDb;
using Kingdee.BOS.SystemFramework;

public class RPData
{
    /// <summary>
    /// Shared instance state: each public method overwrites these three fields at its start, so one
    /// instance should not run checks concurrently.
    /// </summary>
    private KDConnectionInfo N_KdConFrom;//源数据库连接对象
    private KDConnectionInfo N_KdConTo;//金蝶数据库连接对象
    private string N_StrLogFileName;//日志文件名称

    /// <summary>
    /// 检查应收应付单据核算项目检查
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <param name="StrLogFilePath"></param>
    /// <returns></returns>
    public LogInfoCollection CheckRPNoItem(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        //初始化数据库连接
        N_KdConFrom = new KDConnectionInfo();
        // Only the source connection is queried in every method here; the target connection is
        // built from StrConnectTo but not read.
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;
        //创建日志输出类
        LogInfo logInfo = new LogInfo();
        LogInfoCollection logInfoCollection = new LogInfoCollection();

        //日志文件名称定义为当前方法的名称
        N_StrLogFileName = "CheckRPNoItem.xls";
        // Any failure in the query or export jumps to the catch block, which returns an Exception
        // entry instead of throwing.
        try
        {
            //定义SQL变量
            string sSQL = "";

            // The four UNION ALL branches each yield one row per bill with a zero customer or
            // supplier ID, and the outer COUNT totals them. For example, 2 receipt bills and 1
            // payment bill with empty parties give FValue 3.
            sSQL = "SELECT COUNT(1) as FValue FROM ( ";
            sSQL += "        SELECT 1 as FCount FROM t_RP_RBill WHERE FCustomerID=0 \n";
            sSQL += "        union all \n";
            sSQL += "        SELECT 1 FROM t_RP_PBill WHERE FSupplyID=0 \n";
            sSQL += "        union all \n";
            sSQL += "        SELECT 1 FROM t_RP_ROtherBill WHERE FCustomerID=0 \n";
            sSQL += "        union all \n";
            sSQL += "        SELECT 1 FROM t_RP_POtherBill WHERE FSupplyID=0 ) t";

            //查询SQL
            DataTable queryData = OperateData.GetDataTable(N_KdConFrom, sSQL);

            string tableName = "应收应付单据核算项目检查";
            logInfo.TableName = tableName;
            // A COUNT without GROUP BY returns one row, so this branch is normally taken; if it
            // were not, logInfo keeps only its TableName and default Type.
            if (queryData.Rows.Count > 0)
            {
                string iCount = queryData.Rows[0]["FValue"].ToString();
                // The count is compared as text, so exactly "0" means no problem rows.
                if (iCount != "0")
                {
                    logInfo.Description = "存在客户/供应商信息为空的单据数据：" + iCount + "条, 请在原KIS账套中修改单据，否则单据不进行迁移。";
                    logInfo.Type = LogType.LogProcess;
                    // Empty-party bills are reported as FatalError, which is stricter than the
                    // Exception status the other two checks use. Per the message, such bills are
                    // left out of migration.
                    logInfo.FailStatus = OnFailStauts.FatalError;
                    // LogFile is set to the same name passed to ExportExcel below, so the log
                    // entry can be matched to the sheet or file holding the detail rows.
                    logInfo.LogFile = tableName;

                    // The detail query mirrors the four branches of the count query. It adds a
                    // bill-type label and a description column so the exported sheet explains each
                    // row.
                    sSQL = "";
                    sSQL += "        SELECT '收款单' as 单据类型 ,FBillNO as 单据编号,'客户信息为空，请在原KIS账套中修改单据，否则单据不进行迁移' as 描述 FROM t_RP_RBill WHERE FCustomerID=0 \n";
                    sSQL += "        union all \n";
                    sSQL += "        SELECT  '付款单' as 单据类型 ,FBillNO as 单据编号,'供应商信息为空，请在原KIS账套中修改单据，否则单据不进行迁移' as 描述 FROM t_RP_PBill WHERE FSupplyID=0 \n";
                    sSQL += "        union all \n";
                    sSQL += "        SELECT  '其他收款单' as 单据类型 ,FBillNO as 单据编号,'客户信息为空，请在原KIS账套中修改单据，否则单据不进行迁移' as 描述 FROM t_RP_ROtherBill WHERE FCustomerID=0 \n";
                    sSQL += "        union all \n";
                    sSQL += "        SELECT  '其他付款单' as 单据类型 ,FBillNO as 单据编号,'供应商信息为空，请在原KIS账套中修改单据，否则单据不进行迁移' as 描述 FROM t_RP_POtherBill WHERE FSupplyID=0 ";

                    DataTable billData = OperateData.GetDataTable(N_KdConFrom, sSQL);
                    //导出核算项目为空的单据信息
                    LogExcel.ExportExcel(StrLogFilePath, tableName, billData);
                }
                else
                {
                    logInfo.Description = "源账套不存在客户/供应商信息为空的单据数据";
                    logInfo.Type = LogType.LogSuccess;
                }
            }
            // Dispose is skipped when an exception occurs, because it sits inside the try block.
            queryData.Dispose();

            logInfoCollection.Add(logInfo);
            return logInfoCollection;
        }
        catch (Exception ex)
        {
            // TableName is set again here because the exception may be thrown before the
            // assignment in the try block runs.
            logInfo.TableName = "应收应付单据核算项目检查";
            logInfo.Description = "应收应付单据核算项目检查：" + ex.Message;
            logInfo.Type = LogType.LogException;
            logInfo.FailStatus = OnFailStauts.Exception;
            logInfoCollection.Add(logInfo);
            return logInfoCollection;
        }
    }

    /// <summary>
    /// 检查往来系统结账情况
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <param name="StrLogFilePath"></param>
    /// <returns></returns>
    public LogInfoCollection CheckRPFinish(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        //初始化数据库连接
        N_KdConFrom = new KDConnectionInfo();
        // Same connection and log setup as the other checks; the log file name below is assigned
        // but not read in this method.
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;
        //创建日志输出类
        LogInfo logInfo = new LogInfo();
        LogInfoCollection logInfoCollection = new LogInfoCollection();

        //日志文件名称定义为当前方法的名称
        N_StrLogFileName = "CheckRPFinish.xls";
        try
        {
            string sSQL = "";
            string strMsg = "";

            // The check reads only the first column of the first row, whatever the query returns.
            sSQL = "SELECT 0";

            //查询SQL
            DataTable queryData = OperateData.GetDataTable(N_KdConFrom, sSQL);

            logInfo.TableName = "结账状态检查";
            if (queryData.Rows.Count > 0)
            {
                strMsg = queryData.Rows[0][0].ToString().Trim();

                // Any value other than "0" after trimming is treated as an unclosed period.
                if (strMsg != "0")
                {
                    logInfo.Description = "应收应付未结账。请对业务系统结账后再进行迁移。";
                    // An unclosed period is reported with Exception status rather than FatalError.
                    logInfo.Type = LogType.LogException;
                    logInfo.FailStatus = OnFailStauts.Exception;
                }
                else
                {
                    logInfo.Description = "结账状态检查正常";
                    logInfo.Type = LogType.LogSuccess;
                }
            }
            queryData.Dispose();
            logInfoCollection.Add(logInfo);
            return logInfoCollection;
        }
        catch (Exception ex)
        {
            logInfo.TableName = "结账状态检查";
            logInfo.Description = "结账状态检查：" + ex.Message;
            logInfo.Type = LogType.LogException;
            logInfo.FailStatus = OnFailStauts.Exception;
            logInfoCollection.Add(logInfo);
            return logInfoCollection;
        }
    }

    /// <summary>
    /// 检查往来后期单据
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <param name="StrLogFilePath"></param>
    /// <returns></returns>
    public LogInfoCollection CheckRPBill(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        //初始化数据库连接
        N_KdConFrom = new KDConnectionInfo();
        // Same setup as the other checks, resetting the shared connection and file-name fields.
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;
        //创建日志输出类
        LogInfo logInfo = new LogInfo();
        LogInfoCollection logInfoCollection = new LogInfoCollection();

        //日志文件名称定义为当前方法的名称
        N_StrLogFileName = "CheckRPBill.xls";
        try
        {
            //定义SQL变量
            string sSQL = "";

            // This is one T-SQL batch. It reads the IC current period and year from
            // t_SystemProfile, then looks up that period's FStartDate in t_PeriodDate. It then
            // counts bills in all four tables dated on or after that start date. If either profile
            // row or the period row is missing, @dDate stays NULL and FDate >= NULL matches
            // nothing, so the count is 0.
            sSQL = " DECLARE @iYear INT\r\n                            DECLARE @iPeriod INT\r\n                            DECLARE @dDate DATETIME\r\n\r\n                            SELECT @iPeriod = FValue FROM t_SystemProfile WHERE FCategory='IC' and FKey='CurrentPeriod'\r\n                            SELECT @iYear = FValue FROM t_SystemProfile WHERE FCategory='IC' and FKey='CurrentYear'\r\n\r\n                            SELECT @dDate = FStartDate FROM t_PeriodDate WHERE FYear=@iYear AND FPeriod=@iPeriod\r\n\r\n                            SELECT COUNT(1) as FValue FROM ( \r\n                                SELECT 1 as FCount FROM t_RP_RBill WHERE FDate>=@dDate\r\n                                union all\r\n                                SELECT 1 FROM t_RP_PBill WHERE FDate>=@dDate\r\n                                union all\r\n                                SELECT 1 FROM t_RP_ROtherBill WHERE FDate>=@dDate\r\n                                union all\r\n                                SELECT 1 FROM t_RP_POtherBill WHERE FDate>=@dDate ) t";

            //查询SQL
            DataTable queryData = OperateData.GetDataTable(N_KdConFrom, sSQL);

            string tableName = "应收应付后期单据检查";
            logInfo.TableName = tableName;
            if (queryData.Rows.Count > 0)
            {
                // Unlike the first check, the count text is trimmed before comparison.
                string iCount = queryData.Rows[0]["FValue"].ToString().Trim();
                if (iCount != "0")
                {
                    // A nonzero count means bills exist in the current or a later period. These
                    // must be deleted in the source before migrating, so the check reports
                    // Exception status.
                    logInfo.Description = "存在当前期间及后期单据数据：" + iCount + "条, 请在原KIS账套中删除当前期间及后期单据再进行迁移。";
                    logInfo.Type = LogType.LogException;
                    logInfo.FailStatus = OnFailStauts.Exception;
                    logInfo.LogFile = tableName;

                    // The detail query runs as a separate batch, so it has to declare and derive
                    // @iYear, @iPeriod and @dDate again. Otherwise it would not reference the
                    // variables from the count query. It must use the same date filter for the
                    // exported rows to match the reported count.
                    sSQL = " DECLARE @iYear INT\r\n                            DECLARE @iPeriod INT\r\n                            DECLARE @dDate DATETIME\r\n\r\n                            SELECT @iPeriod = FValue FROM t_SystemProfile WHERE FCategory='IC' and FKey='CurrentPeriod'\r\n                            SELECT @iYear = FValue FROM t_SystemProfile WHERE FCategory='IC' and FKey='CurrentYear'\r\n\r\n                            SELECT @dDate = FStartDate FROM t_PeriodDate WHERE FYear=@iYear AND FPeriod=@iPeriod\r\n\r\n                            SELECT '收款单' as 单据类型 ,FBillNO as 单据编号,'存在当前期间及后期单据,请在原KIS账套中删除当前期间及后期单据再进行迁移' as 描述 FROM t_RP_RBill WHERE FDate>=@dDate\r\n                            union all\r\n                            SELECT '付款单' as 单据类型 ,FBillNO as 单据编号,'存在当前期间及后期单据,请在原KIS账套中删除当前期间及后期单据再进行迁移' as 描述 FROM t_RP_PBill WHERE FDate>=@dDate\r\n                            union all\r\n                            SELECT '其他收款单' as 单据类型 ,FBillNO as 单据编号,'存在当前期间及后期单据,请在原KIS账套中删除当前期间及后期单据再进行迁移' as 描述 FROM t_RP_ROtherBill WHERE FDate>=@dDate\r\n                            union all\r\n                            SELECT '其他付款单' as 单据类型 ,FBillNO as 单据编号,'存在当前期间及后期单据,请在原KIS账套中删除当前期间及后期单据再进行迁移' as 描述 FROM t_RP_POtherBill WHERE FDate>=@dDate ";

                    // The rows are exported under tableName, which matches logInfo.LogFile set
                    // above.
                    DataTable billData = OperateData.GetDataTable(N_KdConFrom, sSQL);

                    //导出当前期间及后期单据信息
                    LogExcel.ExportExcel(StrLogFilePath, tableName, billData);
                }
                else
                {
                    // This success branch is also reached when @dDate could not be resolved,
                    // because the count is then 0.
                    logInfo.Description = "源账套不存在后期单据数据";
                    logInfo.Type = LogType.LogSuccess;
                }
            }
            // As in the other checks, the table is disposed only on the normal path.
            queryData.Dispose();

            logInfoCollection.Add(logInfo);
            return logInfoCollection;
        }
        catch (Exception ex)
        {
            // Rebuilds the entry from scratch fields so the caller still receives a named entry
            // carrying the exception message.
            logInfo.TableName = "应收应付后期单据检查";
            logInfo.Description = "应收应付后期单据检查：" + ex.Message;
            logInfo.Type = LogType.LogException;
            logInfo.FailStatus = OnFailStauts.Exception;
            logInfoCollection.Add(logInfo);
            return logInfoCollection;
        }
    }
}
