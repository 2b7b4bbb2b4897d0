/*
 * Failure handling modes numbered 0 to 4, where each alias equals its base member, so a check such
 * as "at least Stop" treats every Stop alias alike.
 */
namespace Kingdee.VALDEZA.Solution
{
    /// <summary>
    /// 失败时的处理：Stop 及其后的值中止后续步骤，其余继续。各部分对同一含义的不同写法取同一个值。
    /// </summary>
    public enum OnFailStauts
    {
        Continue = 0,
        CONTINUE = Continue,
        继续 = Continue,
        Normal = Continue,
        Succeed = Continue,
        AlreadyFix = Continue,
        OnFailStatusNone = Continue,

        Ignore = 1,
        忽略 = Ignore,
        Skip = Ignore,

        Stop = 2,
        STOP = Stop,
        停止 = Stop,
        Break = Stop,
        Termination = Stop,
        终止 = Stop,
        FatalError = Stop,
        Failuer = Stop,
        Exception = Stop,

        /// <summary>
        /// These two have no aliases, and since both are above Stop they fall under the stop rule.
        /// </summary>
        StopAndRestore = 3,
        OnFailStatusStopAndDelete = 4
    }
}
