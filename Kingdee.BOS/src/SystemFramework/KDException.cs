/*
 * Its single constructor takes a message and an inner exception, passed unchanged to Exception.
 */
using System;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// 系统框架异常
    /// </summary>
    [Serializable]
    public class KDException : Exception
    {
        public KDException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
