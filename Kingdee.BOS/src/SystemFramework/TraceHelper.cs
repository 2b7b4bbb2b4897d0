/*
 * Writes trace lines stamped with the current time and the milliseconds elapsed since the type was
 * first used or since TraceOn last reset the start time. Both methods are conditional on TRACE, so
 * calls from code built without that symbol are removed.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// TraceHelper 的摘要说明。
    /// </summary>
    public class TraceHelper
    {

        static DateTime dt;
        static TraceHelper()
        {
            dt = DateTime.Now;
        }
        [Conditional("TRACE")]
        public static void WriteLine(string msg)
        {
            System.Diagnostics.Trace.WriteLine("Time:" + DateTime.Now +
                        "\tduration:" + (DateTime.Now - dt).TotalMilliseconds + "ms\t" + msg);

        }
        [Conditional("TRACE")]
        public static void TraceOn()
        {
            dt = DateTime.Now;
        }

    }
}
