// SQL Server stand-in: not SQL Server. A small TDS server for the program's tests and runs here.
// It speaks as much of the TDS protocol as System.Data.SqlClient uses (PRELOGIN without
// encryption, LOGIN7 with any user, SQL batches, sp_executesql, result sets, row counts, errors)
// and hands each batch to one PostgreSQL database. Each initial catalog is a schema there.
// Usage: dotnet SqlServer.dll [port] ; settings SQLSTANDIN_PORT (1433), SQLSTANDIN_PG
// (Npgsql connection string, default the local socket's database "sqlserver").
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SQLSTANDIN_PORT") ?? "1433");
            string pg = Environment.GetEnvironmentVariable("SQLSTANDIN_PG")
                ?? "Host=/var/run/postgresql;Username=" + Environment.UserName + ";Database=sqlserver";
            pg = new NpgsqlConnectionStringBuilder(pg) { Pooling = false }.ConnectionString;
            using (NpgsqlConnection conn = new NpgsqlConnection(pg))
            {
                conn.Open();
                using (NpgsqlCommand cmd = new NpgsqlCommand(Catalog.Setup, conn))
                    cmd.ExecuteNonQuery();
                conn.ReloadTypes();
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Session(client, pg).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
