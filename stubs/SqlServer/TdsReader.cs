// Stand-in for SQL Server: reads the fields of TDS requests (LOGIN7, batches, RPC parameters) sent by SqlClient.
using System;
using System.Text;
using NpgsqlTypes;

namespace SqlServer
{
    /// <summary>
    /// Reads little-endian fields and typed parameter values from one TDS request message.
    /// </summary>
    public sealed class TdsReader
    {
        private static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);
        private readonly byte[] data;
        private int position;

        public TdsReader(byte[] data) { this.data = data; }

        public bool AtEnd { get { return position >= data.Length; } }

        public int Peek { get { return data[position]; } }

        public int Byte() { return data[position++]; }

        public int UInt16() { position += 2; return data[position - 2] | (data[position - 1] << 8); }

        public int Int32() { position += 4; return BitConverter.ToInt32(data, position - 4); }

        public long Int64() { position += 8; return BitConverter.ToInt64(data, position - 8); }

        public byte[] Bytes(long count)
        {
            var bytes = new byte[count];
            Array.Copy(data, position, bytes, 0, count);
            position += (int)count;
            return bytes;
        }

        public string Unicode(int characters) { return Encoding.Unicode.GetString(Bytes(characters * 2)); }

        public string BVarChar() { return Unicode(Byte()); }

        /// <summary>The rest of the message as UCS-2 text (the SQL of a batch).</summary>
        public string Rest() { return Unicode((data.Length - position) / 2); }

        /// <summary>A LOGIN7 field: an (offset, length in characters) pair at <paramref name="at"/> pointing into the message.</summary>
        public byte[] Field(int at)
        {
            var bytes = new byte[(data[at + 2] | (data[at + 3] << 8)) * 2];
            Array.Copy(data, data[at] | (data[at + 1] << 8), bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>Skips ALL_HEADERS (transaction descriptor, notifications) at the start of a request.</summary>
        public void SkipHeaders() { var length = Int32(); position += length - 4; }

        /// <summary>Reads one RPC parameter: name, status flags, TYPE_INFO and value.</summary>
        public RpcParameter Parameter()
        {
            var parameter = new RpcParameter { Name = BVarChar(), Output = (Byte() & 1) != 0 };
            var type = Byte();
            int length = 0, lengthSize = 1, scale = 0;
            bool plp = false, ansi = false;
            switch (type)
            {
                case 0x1F: lengthSize = 0; break;                                   // NULL
                case 0x30: case 0x32: length = 1; lengthSize = 0; break;            // tinyint, bit
                case 0x34: length = 2; lengthSize = 0; break;                       // smallint
                case 0x38: case 0x3B: case 0x3A: case 0x7A: length = 4; lengthSize = 0; break;
                case 0x7F: case 0x3E: case 0x3D: case 0x3C: length = 8; lengthSize = 0; break;
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24: length = Byte(); break;
                case 0x6A: case 0x6C: Byte(); Byte(); scale = Byte(); break;        // decimal: size, precision, scale
                case 0x28: break;                                                   // date
                case 0x29: case 0x2A: case 0x2B: scale = Byte(); break;             // time, datetime2, datetimeoffset
                case 0xA5: case 0xAD: plp = UInt16() == 0xFFFF; lengthSize = 2; break;
                // The five skipped bytes are the collation, so single-byte text is always decoded
                // as code page 1252 in Decode. SQL Server uses the code page of the collation that
                // was sent.
                case 0xA7: case 0xAF: ansi = true; plp = UInt16() == 0xFFFF; Bytes(5); lengthSize = 2; break;
                case 0xE7: case 0xEF: plp = UInt16() == 0xFFFF; Bytes(5); lengthSize = 2; break;
                case 0x23: ansi = true; Int32(); Bytes(5); lengthSize = 4; break;  // text
                case 0x63: Int32(); Bytes(5); lengthSize = 4; break;               // ntext
                case 0x22: Int32(); lengthSize = 4; break;                          // image
                case 0xF1: if (Byte() != 0) { BVarChar(); BVarChar(); Unicode(UInt16()); } plp = true; break;
                // Any TDS type not listed above throws here, while SQL Server accepts every
                // parameter type SqlClient sends.
                default: throw new NotSupportedException("The SQL Server stand-in does not read parameters of TDS type 0x" + type.ToString("X2")+ ".");
            }

            byte[] raw;
            if (plp)
            {
                raw = Plp();
            }
            else
            {
                long size = lengthSize == 0 ? length : lengthSize == 1 ? Byte() : lengthSize == 2 ? UInt16() : (long)(uint)Int32();
                var isNull = type == 0x1F || (lengthSize == 1 && size == 0) || (lengthSize == 2 && size == 0xFFFF) || (lengthSize == 4 && size == uint.MaxValue);
                raw = isNull ? null : Bytes(size);
            }

            parameter.DbType = DbTypeOf(type, length);
            parameter.Value = raw == null ? DBNull.Value : Decode(type, raw, scale, ansi);
            return parameter;
        }

        private byte[] Plp()
        {
            var total = Int64();
            if (total == -1) return null;
            var result = new System.IO.MemoryStream();
            for (var chunk = Int32(); chunk != 0; chunk = Int32())
            {
                result.Write(Bytes(chunk), 0, chunk);
            }

            return result.ToArray();
        }

        private static NpgsqlDbType DbTypeOf(int type, int length)
        {
            switch (type)
            {
                case 0x30: case 0x34: return NpgsqlDbType.Smallint;
                case 0x38: return NpgsqlDbType.Integer;
                case 0x7F: return NpgsqlDbType.Bigint;
                case 0x26: return length == 8 ? NpgsqlDbType.Bigint : length == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Smallint;
                case 0x32: case 0x68: return NpgsqlDbType.Boolean;
                case 0x3B: return NpgsqlDbType.Real;
                case 0x3E: return NpgsqlDbType.Double;
                case 0x6D: return length == 4 ? NpgsqlDbType.Real : NpgsqlDbType.Double;
                case 0x3C: case 0x7A: case 0x6E: case 0x6A: case 0x6C: return NpgsqlDbType.Numeric;
                case 0x3D: case 0x3A: case 0x6F: case 0x2A: return NpgsqlDbType.Timestamp;
                case 0x28: return NpgsqlDbType.Date;
                case 0x29: return NpgsqlDbType.Time;
                case 0x2B: return NpgsqlDbType.TimestampTz;
                case 0x24: return NpgsqlDbType.Uuid;
                case 0xA5: case 0xAD: case 0x22: return NpgsqlDbType.Bytea;
                default: return NpgsqlDbType.Text;
            }
        }

        private static object Decode(int type, byte[] raw, int scale, bool ansi)
        {
            switch (type)
            {
                case 0x32: case 0x68:
                    return raw[0] != 0;
                case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
                    return raw.Length == 1 ? (short)raw[0] : raw.Length == 2 ? BitConverter.ToInt16(raw, 0)
                        : raw.Length == 4 ? BitConverter.ToInt32(raw, 0) : (object)BitConverter.ToInt64(raw, 0);
                case 0x3B: case 0x3E: case 0x6D:
                    return raw.Length == 4 ? BitConverter.ToSingle(raw, 0) : (object)BitConverter.ToDouble(raw, 0);
                case 0x3C: case 0x7A: case 0x6E:
                    return (raw.Length == 4 ? BitConverter.ToInt32(raw, 0) : ((long)BitConverter.ToInt32(raw, 0) << 32) | BitConverter.ToUInt32(raw, 4)) / 10000m;
                case 0x3D: case 0x3A: case 0x6F:
                    return raw.Length == 4
                        ? SqlEpoch.AddDays(BitConverter.ToUInt16(raw, 0)).AddMinutes(BitConverter.ToUInt16(raw, 2))
                        : SqlEpoch.AddDays(BitConverter.ToInt32(raw, 0)).AddMilliseconds((long)(BitConverter.ToUInt32(raw, 4) * 10 / 3.0 + 0.5)); // 1/300 s, rounded to ms as SqlClient reads it
                case 0x6A: case 0x6C:
                    var mantissa = new byte[12];
                    Array.Copy(raw, 1, mantissa, 0, Math.Min(12, raw.Length - 1));
                    return new decimal(BitConverter.ToInt32(mantissa, 0), BitConverter.ToInt32(mantissa, 4), BitConverter.ToInt32(mantissa, 8), raw[0] == 0, (byte)scale);
                case 0x24:
                    return new Guid(raw);
                case 0x28:
                    return DateTime.MinValue.AddDays(Number(raw, 0, 3));
                case 0x29:
                    return TimeSpan.FromTicks(Ticks(raw, raw.Length, scale));
                case 0x2A:
                    return DateTime.MinValue.AddDays(Number(raw, raw.Length - 3, 3)).AddTicks(Ticks(raw, raw.Length - 3, scale));
                case 0x2B:
                    var offset = TimeSpan.FromMinutes(BitConverter.ToInt16(raw, raw.Length - 2));
                    var utc = DateTime.MinValue.AddDays(Number(raw, raw.Length - 5, 3)).AddTicks(Ticks(raw, raw.Length - 5, scale));
                    return new DateTimeOffset(utc + offset, offset);
                case 0xA5: case 0xAD: case 0x22:
                    return raw;
                default:
                    return (ansi ? Encoding.GetEncoding(1252) : Encoding.Unicode).GetString(raw);
            }
        }

        private static long Number(byte[] raw, int start, int count)
        {
            long value = 0;
            for (var i = count - 1; i >= 0; i--) value = (value << 8) | raw[start + i];
            return value;
        }

        private static long Ticks(byte[] raw, int count, int scale)
        {
            var value = Number(raw, 0, count);
            for (var i = scale; i < 7; i++) value *= 10;
            return value;
        }
    }
}
