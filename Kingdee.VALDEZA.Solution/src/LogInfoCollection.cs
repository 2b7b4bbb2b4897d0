/*
 * A list of log entries built on CollectionBase; Add appends to its inner list.
 */
using System.Collections;

namespace Kingdee.VALDEZA.Solution
{
    /// <summary>
    /// 日志集合
    /// </summary>
    public class LogInfoCollection : CollectionBase
    {
        public void Add(LogInfo logInfo)
        {
            List.Add(logInfo);
        }
    }
}
