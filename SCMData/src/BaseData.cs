/*
 * Runs a pre-migration check on the source database's currency table and reports the outcome as
 * log entries. CheckSystenOptionInfo connects with the source connection string only and first
 * adds a fixed success entry for the system options. It then queries t_Currency for codes longer
 * than three characters and appends one more entry describing what it found, or the exception
 * raised. A non-empty result marks that entry 错误 with fail status 停止.
 */
using System;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using Kingdee.BOS;
using KISV10Extention;
using Kingdee.VALDEZA.Solution;
using System.Data;

internal class BaseData
{
    /// <summary>
    /// Returns exactly two entries: the fixed header entry and one currency result, whichever of
    /// the found, not-found or exception branches runs.
    /// </summary>
    public LogInfoCollection CheckSystenOptionInfo(string srcdb, string targetdb, string logFilePath)
    {

        string strLogFileName = "";
        LogInfo objLogInfo = null;

        KDConnectionInfo kdExFrom = new KDConnectionInfo();
        kdExFrom.ConnectionString = srcdb;
        LogInfoCollection logInfoList = new LogInfoCollection();

        objLogInfo = new LogInfo();
        objLogInfo.TableName = "账套系统选项";
        objLogInfo.LogTime = DateTime.Now;
        objLogInfo.Description = "检查成功";
        logInfoList.Add(objLogInfo);

        try
        {
            string strSql = "";
            // Len(FNumber) > 3 selects only overlong codes, so an empty table means every code
            // fits. Left(FNumber, 3) puts the three-character form beside each code, so a code
            // USDX would show as USD.
            strSql = " select FCurrencyID 币别ID, FNUmber 原币别代码, Left(FNumber, 3) 新币别代码, FName 币别名称,  FExchangeRate 汇率, FScale 精度  from t_Currency where Len(FNumber) > 3";
            DataTable dtCurrency = OperateData.GetDataTable(kdExFrom, strSql);

            if (dtCurrency.Rows.Count > 0)
            {
                objLogInfo = new LogInfo();
                objLogInfo.TableName = "币别代码检查";
                objLogInfo.LogTime = DateTime.Now;
                objLogInfo.Type = LogType.错误;
                objLogInfo.FailStatus = OnFailStauts.停止;
                objLogInfo.Description = "检查不成功，共发现币别代码超过3位长度的数据：" + dtCurrency.Rows.Count.ToString() + "条, 请在原KIS账套中修改币别代码为小于等于3位的数据再重新迁移。";
                string StrLogInfo = "超长的币别代码为：";
                foreach (DataRow curRow in dtCurrency.Rows)
                {
                    // Column 1 is the original code (FNUmber), and each code is followed by a run
                    // of spaces. With two rows USDX and EURO1, both codes are appended after the
                    // label, and the count in the description reads 2.
                    StrLogInfo = StrLogInfo + curRow[1].ToString() + "          ";
                }
                objLogInfo.Description = objLogInfo.Description + StrLogInfo;
                logInfoList.Add(objLogInfo);

            }
            else
            {
                objLogInfo = new LogInfo();
                objLogInfo.TableName = "币别代码检查";
                objLogInfo.LogTime = DateTime.Now;
                objLogInfo.Description = "检查成功，未发现币别代码超过3位长度的数据。";
                logInfoList.Add(objLogInfo);
            }
        }
        catch (Exception ex)
        {
            // Any failure of the query or row loop is reported as a stopping error that carries
            // the exception message.
            objLogInfo = new LogInfo();
            objLogInfo.TableName = "币别代码检查";
            objLogInfo.LogTime = DateTime.Now;
            objLogInfo.Description = "检查失败，错误信息为：" + ex.Message.ToString();
            objLogInfo.Type = LogType.错误;
            objLogInfo.FailStatus = OnFailStauts.停止;
            logInfoList.Add(objLogInfo);
        }

        return logInfoList;

    }
}
