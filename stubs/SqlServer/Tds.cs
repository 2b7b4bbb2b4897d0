// SQL Server stand-in: reading and writing the TDS messages and tokens it uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;
using Npgsql;

namespace SqlServerStandIn
{
    public static class Tds
    {
        internal static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public static byte[] PreLoginResponse()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator
            byte[][] values = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            MemoryStream s = new MemoryStream();
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                s.WriteByte((byte)i);
                s.WriteByte((byte)(offset >> 8)); s.WriteByte((byte)offset);
                s.WriteByte((byte)(values[i].Length >> 8)); s.WriteByte((byte)values[i].Length);
                offset += values[i].Length;
            }
            s.WriteByte(0xFF);
            foreach (byte[] v in values) s.Write(v, 0, v.Length);
            return s.ToArray();
        }

        /// <summary>A string of LOGIN7 whose offset and length stand at the given position.</summary>
        public static string LoginString(byte[] login, int position)
        {
            int offset = BitConverter.ToUInt16(login, position);
            int length = BitConverter.ToUInt16(login, position + 2);
            return Encoding.Unicode.GetString(login, offset, length * 2);
        }

        public static byte[] LoginAck(string database, int packetSize)
        {
            TokenWriter t = new TokenWriter();
            t.EnvChange(1, BVarChar(database), BVarChar("master"));
            t.EnvChange(7, Prefixed(Collation), new byte[] { 0 });
            t.EnvChange(4, BVarChar(packetSize.ToString()), BVarChar("4096"));
            MemoryStream ack = new MemoryStream();
            ack.WriteByte(0x01);
            ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4);
            byte[] name = BVarChar("Microsoft SQL Server");
            ack.Write(name, 0, name.Length);
            ack.Write(new byte[] { 11, 0, 0x0C, 0x38 }, 0, 4);
            t.Token(0xAD, ack.ToArray());
            t.Done(0, 0, 0);
            return t.ToArray();
        }

        public static byte[] Error(string message)
        {
            MemoryStream s = new MemoryStream();
            BinaryWriter w = new BinaryWriter(s);
            w.Write(50000); w.Write((byte)1); w.Write((byte)16);
            w.Write((ushort)message.Length); w.Write(Encoding.Unicode.GetBytes(message));
            w.Write(BVarChar("standin")); w.Write(BVarChar("")); w.Write(1);
            TokenWriter t = new TokenWriter();
            t.Token(0xAA, s.ToArray());
            return t.ToArray();
        }

        public static byte[] Done(int status, int command, long count)
        {
            TokenWriter t = new TokenWriter();
            t.Done(status, command, count);
            return t.ToArray();
        }

        public static string ReadBatch(byte[] message)
        {
            int headers = BitConverter.ToInt32(message, 0);
            return Encoding.Unicode.GetString(message, headers, message.Length - headers);
        }

        /// <summary>Reads an RPC request: sp_executesql's statement and its parameters, or another
        /// procedure's name called with its parameters.</summary>
        public static string ReadRpc(byte[] message, out List<KeyValuePair<string, object>> parameters)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
            r.BaseStream.Position = r.ReadInt32();
            int nameLength = r.ReadUInt16();
            string procedure = nameLength == 0xFFFF ? ProcedureName(r.ReadUInt16()) : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
            r.ReadUInt16();
            List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                // The status flags are skipped, so an output parameter gets no value back, where
                // SQL Server returns one.
                r.ReadByte();
                values.Add(new KeyValuePair<string, object>(name, ReadValue(r)));
            }
            if (procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string sql = (string)values[0].Value;
                values.RemoveRange(0, Math.Min(2, values.Count));
                parameters = values;
                return sql;
            }
            parameters = null;
            StringBuilder call = new StringBuilder("exec " + procedure);
            for (int i = 0; i < values.Count; i++)
                call.Append(i == 0 ? " " : ", ").Append(Literal(values[i].Value));
            return call.ToString();
        }

        private static string ProcedureName(int id)
        {
            // Only procedure id 10, sp_executesql, is known. Any other id, such as those of
            // sp_prepare and sp_execute, becomes a name like sp_11 that no procedure has, where
            // SQL Server runs the procedure the id stands for.
            return id == 10 ? "sp_executesql" : "sp_" + id;
        }

        private static string Literal(object value)
        {
            if (value == null) return "null";
            if (value is string) return "'" + ((string)value).Replace("'", "''") + "'";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                {
                    r.ReadByte();
                    int length = r.ReadByte();
                    if (length == 0) return null;
                    byte[] b = r.ReadBytes(length);
                    switch (type)
                    {
                        case 0x26: return length == 1 ? b[0] : length == 2 ? BitConverter.ToInt16(b, 0) : length == 4 ? (object)BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                        case 0x68: return b[0] != 0;
                        case 0x6D: return length == 4 ? (object)BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                        case 0x6E: return (length == 4 ? BitConverter.ToInt32(b, 0) : ((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
                        case 0x6F: return length == 4
                            ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) * 10 / 3.0);
                        default: return new Guid(b);
                    }
                }
                case 0x6A: case 0x6C:
                {
                    r.ReadByte(); r.ReadByte();
                    int scale = r.ReadByte();
                    int length = r.ReadByte();
                    if (length == 0) return null;
                    bool positive = r.ReadByte() == 1;
                    byte[] magnitude = r.ReadBytes(length - 1);
                    Array.Resize(ref magnitude, magnitude.Length + 1);
                    decimal value = (decimal)new BigInteger(magnitude) / (decimal)BigInteger.Pow(10, scale);
                    return positive ? value : -value;
                }
                case 0x28: case 0x29: case 0x2A: case 0x2B:
                {
                    int scale = type == 0x28 ? 0 : r.ReadByte();
                    int length = r.ReadByte();
                    if (length == 0) return null;
                    byte[] b = r.ReadBytes(length);
                    int timeLength = type == 0x28 ? 0 : scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long ticks = 0;
                    for (int i = timeLength - 1; i >= 0; i--) ticks = (ticks << 8) | b[i];
                    ticks *= (long)Math.Pow(10, 7 - scale);
                    if (type == 0x29) return new TimeSpan(ticks);
                    int days = b[timeLength] | (b[timeLength + 1] << 8) | (b[timeLength + 2] << 16);
                    return new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks);
                }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                {
                    int max = r.ReadUInt16();
                    bool text = type != 0xA5 && type != 0xAD;
                    if (text) r.ReadBytes(5);
                    byte[] data;
                    if (max == 0xFFFF)
                        data = ReadPlp(r);
                    else
                    {
                        int length = r.ReadUInt16();
                        data = length == 0xFFFF ? null : r.ReadBytes(length);
                    }
                    if (data == null || !text) return data;
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                }
                case 0x23: case 0x63: case 0x22:
                {
                    r.ReadInt32();
                    if (type != 0x22) r.ReadBytes(5);
                    int length = r.ReadInt32();
                    if (length == -1) return null;
                    byte[] data = r.ReadBytes(length);
                    return type == 0x22 ? data : type == 0x63 ? Encoding.Unicode.GetString(data) : (object)Encoding.Latin1.GetString(data);
                }
                case 0x30: return r.ReadByte();
                case 0x32: return r.ReadByte() != 0;
                case 0x34: return r.ReadInt16();
                case 0x38: return r.ReadInt32();
                case 0x7F: return r.ReadInt64();
                case 0x3E: return r.ReadDouble();
                case 0x3B: return r.ReadSingle();
                default: throw new NotSupportedException("TDS parameter type 0x" + type.ToString("X2"));
            }
        }

        private static byte[] ReadPlp(BinaryReader r)
        {
            ulong total = r.ReadUInt64();
            if (total == ulong.MaxValue) return null;
            MemoryStream data = new MemoryStream();
            int chunk;
            while ((chunk = r.ReadInt32()) != 0)
                data.Write(r.ReadBytes(chunk), 0, chunk);
            return data.ToArray();
        }

        public static byte[] BVarChar(string value)
        {
            return Prefixed(Encoding.Unicode.GetBytes(value), value.Length);
        }

        private static byte[] Prefixed(byte[] data, int length = -1)
        {
            byte[] result = new byte[data.Length + 1];
            result[0] = (byte)(length < 0 ? data.Length : length);
            Buffer.BlockCopy(data, 0, result, 1, data.Length);
            return result;
        }
    }

    /// <summary>Builds a token stream.</summary>
    public class TokenWriter
    {
        private readonly MemoryStream m_Stream = new MemoryStream();
        private readonly BinaryWriter m_Writer;

        public TokenWriter()
        {
            m_Writer = new BinaryWriter(m_Stream);
        }

        public byte[] ToArray()
        {
            return m_Stream.ToArray();
        }

        public void Bytes(byte[] data)
        {
            m_Writer.Write(data);
        }

        public void Token(byte type, byte[] data)
        {
            m_Writer.Write(type);
            m_Writer.Write((ushort)data.Length);
            m_Writer.Write(data);
        }

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            byte[] data = new byte[1 + newValue.Length + oldValue.Length];
            data[0] = type;
            Buffer.BlockCopy(newValue, 0, data, 1, newValue.Length);
            Buffer.BlockCopy(oldValue, 0, data, 1 + newValue.Length, oldValue.Length);
            Token(0xE3, data);
        }

        public void Done(int status, int command, long count)
        {
            m_Writer.Write((byte)0xFD);
            m_Writer.Write((ushort)status);
            m_Writer.Write((ushort)command);
            m_Writer.Write(count);
        }

        private enum Kind { Int, Long, Bit, Float, Real, Decimal, DateTime, Binary, Text }

        /// <summary>
        /// Writes a result set: its columns, its rows and a DONE with the row count. A column that
        /// names gives (the statement's spelling) takes that name where PostgreSQL folded or cut it.
        /// </summary>
        public void ResultSet(NpgsqlDataReader reader, List<string> names)
        {
            int count = reader.FieldCount;
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] values = new object[count];
                for (int i = 0; i < count; i++)
                    values[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                rows.Add(values);
            }
            Kind[] kinds = new Kind[count];
            int[] scales = new int[count];
            m_Writer.Write((byte)0x81);
            m_Writer.Write((ushort)count);
            for (int i = 0; i < count; i++)
            {
                Type type = reader.GetFieldType(i);
                // Columns are described from the values read, not from declared types. A bigint
                // column whose values all fit in int goes out as int. A decimal always has
                // precision 38 and the largest scale among its values, at most 10. Text is sent as
                // nvarchar(max) and bytes as varbinary(max), and every column is marked nullable.
                // SQL Server sends each column's declared type.
                kinds[i] = KindOf(type, rows, i, out scales[i]);
                m_Writer.Write(0);
                m_Writer.Write((ushort)0x0001);
                switch (kinds[i])
                {
                    case Kind.Int: m_Writer.Write(new byte[] { 0x26, (byte)(type == typeof(short) ? 2 : 4) }); break;
                    case Kind.Long: m_Writer.Write(new byte[] { 0x26, 8 }); break;
                    case Kind.Bit: m_Writer.Write(new byte[] { 0x68, 1 }); break;
                    case Kind.Float: m_Writer.Write(new byte[] { 0x6D, 8 }); break;
                    case Kind.Real: m_Writer.Write(new byte[] { 0x6D, 4 }); break;
                    case Kind.Decimal: m_Writer.Write(new byte[] { 0x6A, 17, 38, (byte)scales[i] }); break;
                    case Kind.DateTime: m_Writer.Write(new byte[] { 0x6F, 8 }); break;
                    case Kind.Binary: m_Writer.Write((byte)0xA5); m_Writer.Write((ushort)0xFFFF); break;
                    default: m_Writer.Write((byte)0xE7); m_Writer.Write((ushort)0xFFFF); m_Writer.Write(Tds.Collation); break;
                }
                string name = reader.GetName(i) == "?column?" ? "" : reader.GetName(i);
                if (names != null && i < names.Count && names[i] != null && names[i].StartsWith(name, StringComparison.OrdinalIgnoreCase))
                    name = names[i];
                m_Writer.Write(Tds.BVarChar(name));
            }
            foreach (object[] values in rows)
            {
                m_Writer.Write((byte)0xD1);
                for (int i = 0; i < count; i++)
                    WriteValue(kinds[i], scales[i], reader.GetFieldType(i), values[i]);
            }
            Done(0x11, 0xC1, rows.Count);
        }

        private static Kind KindOf(Type type, List<object[]> rows, int column, out int scale)
        {
            scale = 0;
            if (type == typeof(int) || type == typeof(short)) return Kind.Int;
            if (type == typeof(long))
                return rows.TrueForAll(r => r[column] == null || (long)r[column] <= int.MaxValue && (long)r[column] >= int.MinValue) ? Kind.Int : Kind.Long;
            if (type == typeof(bool)) return Kind.Bit;
            if (type == typeof(double)) return Kind.Float;
            if (type == typeof(float)) return Kind.Real;
            if (type == typeof(decimal))
            {
                foreach (object[] r in rows)
                    if (r[column] != null)
                        scale = Math.Max(scale, Math.Min(10, (decimal.GetBits((decimal)r[column])[3] >> 16) & 0xFF));
                return Kind.Decimal;
            }
            if (type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(DateOnly)) return Kind.DateTime;
            if (type == typeof(byte[])) return Kind.Binary;
            return Kind.Text;
        }

        private void WriteValue(Kind kind, int scale, Type type, object value)
        {
            if (value == null)
            {
                if (kind == Kind.Binary || kind == Kind.Text) m_Writer.Write(ulong.MaxValue);
                else m_Writer.Write((byte)0);
                return;
            }
            switch (kind)
            {
                case Kind.Int:
                    if (type == typeof(short)) { m_Writer.Write((byte)2); m_Writer.Write((short)value); }
                    else { m_Writer.Write((byte)4); m_Writer.Write(Convert.ToInt32(value)); }
                    break;
                case Kind.Long: m_Writer.Write((byte)8); m_Writer.Write((long)value); break;
                case Kind.Bit: m_Writer.Write((byte)1); m_Writer.Write((bool)value ? (byte)1 : (byte)0); break;
                case Kind.Float: m_Writer.Write((byte)8); m_Writer.Write((double)value); break;
                case Kind.Real: m_Writer.Write((byte)4); m_Writer.Write((float)value); break;
                case Kind.Decimal:
                {
                    decimal d = (decimal)value;
                    string digits = Math.Round(Math.Abs(d), scale).ToString("F" + scale, CultureInfo.InvariantCulture).Replace(".", "");
                    byte[] magnitude = BigInteger.Parse(digits).ToByteArray();
                    Array.Resize(ref magnitude, 16);
                    m_Writer.Write((byte)17);
                    m_Writer.Write(d < 0 ? (byte)0 : (byte)1);
                    m_Writer.Write(magnitude);
                    break;
                }
                case Kind.DateTime:
                {
                    DateTime t = value is DateTimeOffset ? ((DateTimeOffset)value).LocalDateTime
                        : value is DateOnly ? ((DateOnly)value).ToDateTime(TimeOnly.MinValue) : (DateTime)value;
                    m_Writer.Write((byte)8);
                    m_Writer.Write((int)(t.Date - new DateTime(1900, 1, 1)).TotalDays);
                    m_Writer.Write((uint)Math.Round(t.TimeOfDay.Ticks * 3 / 100000.0));
                    break;
                }
                default:
                {
                    byte[] data = kind == Kind.Binary ? (byte[])value
                        : Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                    m_Writer.Write((ulong)data.Length);
                    if (data.Length > 0) { m_Writer.Write(data.Length); m_Writer.Write(data); }
                    m_Writer.Write(0);
                    break;
                }
            }
        }
    }
}
