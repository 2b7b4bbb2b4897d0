/*
 * Carries a connection string with defaults of SQL Server and the UI culture current at creation.
 */
using System;
using System.Globalization;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// 数据库连接信息
    /// </summary>
    [Serializable]
    public class KDConnectionInfo
    {
        public string ConnectionString;
        public DB DataBaseType = DB.SQLServer;
        public CultureInfo CurrentCultureInfo = CultureInfo.CurrentUICulture;
    }
}
