/*
 * Five log severities numbered 0 to 4, from information through exception, where every alias
 * compares equal to its base member.
 */
namespace Kingdee.VALDEZA.Solution
{
    /// <summary>
    /// 日志类型。各部分对同一含义的不同写法取同一个值。
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// Because aliases share a value, Enum.ToString on such a value may return any one of its
        /// names, so compare values rather than names.
        /// </summary>
        Information = 0,
        Info = Information,
        Normal = Information,
        Hint = Information,
        Hit = Information,
        Message = Information,
        LogProcess = Information,
        slump = Information,

        Success = 1,
        SucceedNote = Success,
        LogSuccess = Success,
        LogTypeSuccess = Success,
        CorrectionOK = Success,
        Result = Success,
        完成 = Success,

        Warning = 2,
        LogTypeWarning = Warning,
        Nervous = Warning,
        警告 = Warning,

        Error = 3,
        ErrorNote = Error,
        LogTypeError = Error,
        错误 = Error,

        Exception = 4,
        exception = Exception,
        LogException = Exception
    }
}
