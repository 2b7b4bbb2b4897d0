/*
 * Holds one SqlConnection that KDCommand binds to through the internal field; Open and Dispose
 * forward to it, and any DB other than SQLServer is refused at construction.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// 数据库连接：SQL Server 经 System.Data.SqlClient 连接，连接串中的 OLE DB Provider 项被去掉
    /// </summary>
    public class KDConnection : IDisposable
    {
        internal readonly SqlConnection Connection;

        public KDConnection(string connStr, DB dbType)
        {
            if (dbType != DB.SQLServer)
                throw new NotSupportedException(dbType.ToString());
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connStr;
            // DbConnectionStringBuilder matches keys case-insensitively, so a provider entry in
            // any casing is dropped; a string without it passes unchanged.
            builder.Remove("Provider");
            Connection = new SqlConnection(builder.ConnectionString);
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }
}
