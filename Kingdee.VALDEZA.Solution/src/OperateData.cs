/*
 * Static helpers that query or run SQL through the Kingdee BOS connection types or through OLE DB,
 * and link business object fields to source columns of the same name. The string overload of
 * GetDataTable wraps the connection string and forwards to the KDConnectionInfo overload, which
 * fills and returns a DataTable. ExecuteSqlScript runs a script against SQL Server, and
 * GetSqlReader hands back an open reader. Each method builds its own connection, and no state is
 * kept between calls.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Kingdee.BOS.SystemFramework;

namespace Kingdee.VALDEZA.Solution
{
    /// <summary>
    /// 数据库操作
    /// </summary>
    public static class OperateData
    {
        public static DataTable GetDataTable(string conn, string sql)
        {
            // Only the connection string is set here; the database type is whatever a new
            // KDConnectionInfo holds.
            KDConnectionInfo info = new KDConnectionInfo();
            info.ConnectionString = conn;
            return GetDataTable(info, sql);
        }

        public static DataTable GetDataTable(KDConnectionInfo conn, string sql)
        {
            DataTable dt = new DataTable();
            // The three using blocks dispose the connection, command and adapter once the table is
            // filled; only the DataTable outlives the call.
            using (KDConnection connection = new KDConnection(conn.ConnectionString, conn.DataBaseType))
            using (KDCommand cmd = new KDCommand(conn.DataBaseType))
            using (KDDataAdapter adapter = new KDDataAdapter(conn.DataBaseType))
            {
                cmd.Connection = connection;
                cmd.CommandText = sql;
                adapter.SelectCommand = cmd;
                adapter.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// 执行整段 SQL 脚本（可含多条语句）
        /// </summary>
        public static void ExecuteSqlScript(string conn, string sql)
        {
            // The database type is fixed to SQL Server whatever the string points at, and the
            // whole text goes to the server as one command.
            using (KDConnection connection = new KDConnection(conn, DB.SQLServer))
            {
                connection.Open();
                using (KDCommand cmd = new KDCommand(sql, connection))
                    cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 打开 OLE DB 连接并返回读取器；读取器关闭时连接随之关闭
        /// </summary>
        public static OleDbDataReader GetSqlReader(string conn, string sql)
        {
            // Mono has no OLE DB: a connection it makes ends the process from its finalizer.
            if (Type.GetType("Mono.Runtime") != null)
                throw new NotSupportedException("OLE DB is not implemented on Mono");
            // The connection is not disposed here: CommandBehavior.CloseConnection ties its
            // closing to the reader, so the caller must close or dispose the reader.
            OleDbConnection connection = new OleDbConnection(conn);
            connection.Open();
            return new OleDbCommand(sql, connection).ExecuteReader(CommandBehavior.CloseConnection);
        }
    
        /// <summary>
        /// 业务对象的字段取源表中同名列的数据
        /// </summary>
        public static void CompareSQLDBTable(KDConnectionInfo srcConn, KDConnectionInfo dstConn, DorlaTia.DBTable srcTable, DorlaTia.DBTable dstTable, ref BizObject bizObject)
        {
            // Names match case-insensitively. For example, field Price matches column PRICE and
            // gets a FieldSource naming srcTable and PRICE. Each match appends without checking
            // for an existing source, so a second call adds the same sources again.
            foreach (Field field in bizObject.Fields)
            {
                foreach (DorlaTia.DBColumn column in srcTable.Columns)
                {
                    if (column.Name.Equals(field.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        FieldSource source = new FieldSource();
                        source.SourceTable = srcTable.Name;
                        source.SourceField = column.Name;
                        field.FieldSources.Add(source);
                    }
                }
            }
        }
    }
}
