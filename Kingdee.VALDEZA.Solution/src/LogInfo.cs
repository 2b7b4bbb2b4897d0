/*
 * One log record whose fields default to empty text, an information entry that continues on
 * failure, and its creation time.
 */
using System;

namespace Kingdee.VALDEZA.Solution
{
    /// <summary>
    /// 一条检查或迁移日志
    /// </summary>
    public class LogInfo
    {
        public string TableName = "";
        public string Description = "";
        public LogType Type = LogType.Information;
        public OnFailStauts FailStatus = OnFailStauts.Continue;
        /// <summary>明细所在的文件或工作表名</summary>
        public string LogFile = "";
        public DateTime LogTime = DateTime.Now;
    }
}
