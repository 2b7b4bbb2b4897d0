// SQL Server stand-in: one client connection. Reads TDS messages, answers them, and runs each
// batch (Batch) on its own PostgreSQL connection whose search path is the catalog's schema.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Npgsql;

namespace SqlServerStandIn
{
    public class Session
    {
        private readonly TcpClient m_Client;
        private readonly Stream m_Stream;
        private readonly string m_PgConnectionString;
        private NpgsqlConnection m_Pg;
        private int m_PacketSize = 4096;

        public Session(TcpClient client, string pgConnectionString)
        {
            m_Client = client;
            m_Stream = client.GetStream();
            m_PgConnectionString = pgConnectionString;
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while ((message = ReadMessage(out type)) != null)
                {
                    switch (type)
                    {
                        case 0x12: Send(Tds.PreLoginResponse()); break;
                        case 0x10: Login(message); break;
                        case 0x01: Execute(Tds.ReadBatch(message), null); break;
                        case 0x03:
                            List<KeyValuePair<string, object>> parameters;
                            string sql = Tds.ReadRpc(message, out parameters);
                            Execute(sql, parameters);
                            break;
                        // An attention is only acknowledged. Each batch has already run to its end
                        // before the next message is read, so there is nothing to stop, where SQL
                        // Server cancels the running request.
                        case 0x06: Send(Tds.Done(0x20, 0, 0)); break;
                        default: Send(Tds.Error("unsupported TDS message " + type).Concat(Tds.Done(0x02, 0, 0))); break;
                    }
                }
            }
            catch (IOException) { }
            finally
            {
                if (m_Pg != null) m_Pg.Dispose();
                m_Client.Dispose();
            }
        }

        private void Login(byte[] login)
        {
            m_PacketSize = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(login, 8)));
            // The user name and password in LOGIN7 are never read, so any login is accepted, where
            // SQL Server refuses one it cannot authenticate.
            string database = Tds.LoginString(login, 68);
            try
            {
                m_Pg = new NpgsqlConnection(m_PgConnectionString);
                m_Pg.Open();
                string schema = Catalog.Schema(database);
                using (NpgsqlCommand cmd = new NpgsqlCommand("create schema if not exists " + schema + "; set search_path to " + schema + ", public", m_Pg))
                    cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                Send(Tds.Error(e.Message).Concat(Tds.Done(0x02, 0, 0)));
                return;
            }
            Send(Tds.LoginAck(database, m_PacketSize));
        }

        private void Execute(string sql, List<KeyValuePair<string, object>> parameters)
        {
            TokenWriter tokens = new TokenWriter();
            try
            {
                new Batch(m_Pg, tokens, parameters).Run(sql);
                tokens.Done(0x00, 0, 0);
            }
            catch (Exception e)
            {
                tokens = new TokenWriter();
                PostgresException refused = e as PostgresException;
                tokens.Bytes(Tds.Error(refused != null ? refused.SqlState + ": " + refused.MessageText : e.Message));
                tokens.Done(0x02, 0, 0);
            }
            Send(tokens.ToArray());
        }

        private byte[] ReadMessage(out byte type)
        {
            MemoryStream message = new MemoryStream();
            type = 0;
            byte[] header = new byte[8];
            while (true)
            {
                if (!ReadExactly(header)) return null;
                type = header[0];
                // A connection taken again from the client's pool asks for a reset: the session
                // starts afresh, without the temporary tables it had.
                if ((header[1] & 0x18) != 0 && m_Pg != null)
                    using (NpgsqlCommand cmd = new NpgsqlCommand("discard temp", m_Pg))
                        cmd.ExecuteNonQuery();
                int length = (header[2] << 8) | header[3];
                byte[] body = new byte[length - 8];
                if (!ReadExactly(body)) return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        private bool ReadExactly(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = m_Stream.Read(buffer, read, buffer.Length - read);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        private void Send(byte[] payload)
        {
            int max = m_PacketSize - 8;
            byte id = 1;
            int offset = 0;
            do
            {
                int length = Math.Min(max, payload.Length - offset);
                bool last = offset + length >= payload.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = id++;
                Buffer.BlockCopy(payload, offset, packet, 8, length);
                m_Stream.Write(packet, 0, packet.Length);
                offset += length;
            } while (offset < payload.Length);
            m_Stream.Flush();
        }
    }

    internal static class ByteArrayExtensions
    {
        public static byte[] Concat(this byte[] first, byte[] second)
        {
            byte[] result = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, result, 0, first.Length);
            Buffer.BlockCopy(second, 0, result, first.Length, second.Length);
            return result;
        }
    }
}
