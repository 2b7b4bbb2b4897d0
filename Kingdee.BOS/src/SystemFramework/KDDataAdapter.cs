/*
 * Fills a DataTable through a SqlDataAdapter whose select command is the inner SqlCommand of the
 * assigned KDCommand; only SQL Server is accepted.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// 数据适配器
    /// </summary>
    public class KDDataAdapter : IDisposable
    {
        private readonly SqlDataAdapter m_Adapter = new SqlDataAdapter();
        private KDCommand m_SelectCommand;

        public KDDataAdapter(DB dbType)
        {
            if (dbType != DB.SQLServer)
                throw new NotSupportedException(dbType.ToString());
        }

        public KDCommand SelectCommand
        {
            get { return m_SelectCommand; }
            set
            {
                m_SelectCommand = value;
                // The wrapper and the inner adapter stay in step; null clears both.
                m_Adapter.SelectCommand = value == null ? null : value.Command;
            }
        }

        public int Fill(DataTable dataTable)
        {
            return m_Adapter.Fill(dataTable);
        }

        public void Dispose()
        {
            // Disposes the adapter only; the assigned KDCommand remains the caller's to dispose.
            m_Adapter.Dispose();
        }
    }
}
