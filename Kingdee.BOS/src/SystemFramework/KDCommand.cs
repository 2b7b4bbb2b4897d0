/*
 * Wraps a SqlCommand for SQL Server only. KDDataAdapter reaches the inner command through the
 * internal field, while text, parameters and execution pass straight through to it.
 */
using System;
using System.Data.SqlClient;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>
    /// 数据库命令
    /// </summary>
    public class KDCommand : IDisposable
    {
        internal readonly SqlCommand Command = new SqlCommand();
        private KDConnection m_Connection;

        /// <summary>
        /// SQL 原样发给数据库，不做翻译
        /// </summary>
        public bool IsTranslateSql;

        public KDCommand(DB dbType)
        {
            // Any other DB value throws NotSupportedException carrying that value's name.
            if (dbType != DB.SQLServer)
                throw new NotSupportedException(dbType.ToString());
        }

        public KDCommand(string sql, KDConnection connection) : this(DB.SQLServer)
        {
            CommandText = sql;
            Connection = connection;
        }

        public KDConnection Connection
        {
            get { return m_Connection; }
            set
            {
                m_Connection = value;
                // Keeps the wrapper and the inner command's connection in step; assigning null
                // clears both.
                Command.Connection = value == null ? null : value.Connection;
            }
        }

        public string CommandText
        {
            get { return Command.CommandText; }
            set { Command.CommandText = value; }
        }

        public SqlParameterCollection Parameters
        {
            get { return Command.Parameters; }
        }

        public int ExecuteNonQuery()
        {
            return Command.ExecuteNonQuery();
        }

        public void Dispose()
        {
            // Disposes only the inner command; the assigned KDConnection is not disposed here.
            Command.Dispose();
        }
    }
}
