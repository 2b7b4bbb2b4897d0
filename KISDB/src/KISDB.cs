/*
 * Reads the data source and system database values from a semicolon-separated connection string
 * and passes both to the repair tool. The outcome is reported as one log entry in a new
 * collection. Any exception from creating or calling the tool becomes an error entry and is not
 * rethrown.
 */
using Kingdee.VALDEZA.Solution;
using KISAisTools;
using System;

public static class KISDB
{
    /// <summary>
    /// 修复数据库
    /// </summary>
    public static LogInfoCollection RepairDB(string srcdb )
    {
        string sDataSource = string.Empty;
        string systemdatabase = string.Empty;
        string conn = srcdb;

        //解析连接串
        string[] splitStrs;
        splitStrs = (conn).Split(new char[] { ';' });

        foreach (string s in splitStrs)
        {
            // Each value is the text after the segment's first '=', so "Data Source=srv" gives
            // "srv". A repeated key keeps its last value, and a missing key leaves the value
            // empty.
            if (s.IndexOf("Data Source") >= 0)
            {
                int i = s.IndexOf('=');
                sDataSource = s.Substring(i + 1, s.Length - i - 1);
            }
            else if (s.IndexOf("System database") >= 0)
            {
                int i = s.IndexOf('=');
                systemdatabase = s.Substring(i + 1, s.Length - i - 1);
            }
        }

        LogInfoCollection _logInfoRecord = new LogInfoCollection();
        Kingdee.VALDEZA.Solution.LogInfo _logInfoItem = new Kingdee.VALDEZA.Solution.LogInfo();
        _logInfoItem.TableName = "数据库修复";
        // This is set before the try block, so both the success entry and the error entry carry
        // it.
        _logInfoItem.FailStatus = Kingdee.VALDEZA.Solution.OnFailStauts.StopAndRestore;

        try
        {
            CAisTools tool  = new CAisToolsClass();
            tool.RepairDB(sDataSource,systemdatabase );
            _logInfoItem.Type = Kingdee.VALDEZA.Solution.LogType.Info;
            _logInfoItem.Description = "修复完毕";
            _logInfoRecord.Add(_logInfoItem);
            return _logInfoRecord;
        }
        catch (Exception)
        {
            _logInfoItem.Description = "未安装KIS修复工具。";
            _logInfoItem.Type = Kingdee.VALDEZA.Solution.LogType.Error;
            _logInfoRecord.Add(_logInfoItem);
            return _logInfoRecord;
        }
    }
}
