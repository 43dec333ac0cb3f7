// Stand-in for SQL Server: builds the TDS response tokens (login, result sets, errors, DONE) sent back to SqlClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServer
{
    /// <summary>
    /// Accumulates the tokens of one TDS response; <see cref="TdsSession"/> sends them as packets.
    /// </summary>
    public sealed class TdsWriter
    {
        /// <summary>DONE status bits.</summary>
        public const int DoneFinal = 0, DoneMore = 1, DoneError = 2, DoneCount = 0x10, DoneAttention = 0x20;

        /// <summary>DONE tokens: plain, in a procedure, at the end of a procedure.</summary>
        public const byte Done = 0xFD, DoneInProc = 0xFF, DoneProc = 0xFE;

        /// <summary>Collation sent with every character column: SQL_Latin1_General_CP1_CI_AS.</summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly MemoryStream buffer = new MemoryStream();

        public byte[] ToArray() { return buffer.ToArray(); }

        public void Byte(int value) { buffer.WriteByte((byte)value); }

        public void Bytes(byte[] value) { buffer.Write(value, 0, value.Length); }

        public void UInt16(int value) { Byte(value); Byte(value >> 8); }

        public void Int32(int value) { Bytes(BitConverter.GetBytes(value)); }

        public void Int64(long value) { Bytes(BitConverter.GetBytes(value)); }

        /// <summary>String with a one-byte length in characters.</summary>
        public void BVarChar(string value) { Byte(value.Length); Bytes(Encoding.Unicode.GetBytes(value)); }

        /// <summary>String with a two-byte length in characters.</summary>
        public void UsVarChar(string value) { UInt16(value.Length); Bytes(Encoding.Unicode.GetBytes(value)); }

        /// <summary>Writes a token whose body starts with a two-byte length.</summary>
        public void Token(byte token, Action<TdsWriter> body)
        {
            var inner = new TdsWriter();
            body(inner);
            var bytes = inner.ToArray();
            Byte(token);
            UInt16(bytes.Length);
            Bytes(bytes);
        }

        /// <summary>ENVCHANGE with string values (database, language, packet size).</summary>
        public void EnvChange(int type, string newValue, string oldValue)
        {
            Token(0xE3, w => { w.Byte(type); w.BVarChar(newValue); w.BVarChar(oldValue); });
        }

        /// <summary>ENVCHANGE with binary values (collation, transaction begin/commit/rollback, reset).</summary>
        public void EnvChange(int type, byte[] newValue, byte[] oldValue)
        {
            Token(0xE3, w => { w.Byte(type); w.Byte(newValue.Length); w.Bytes(newValue); w.Byte(oldValue.Length); w.Bytes(oldValue); });
        }

        public void DoneToken(byte token, int status, int command, long rows)
        {
            Byte(token);
            UInt16(status);
            UInt16(command);
            Int64(rows);
        }

        /// <summary>ERROR token; SqlClient turns it into a SqlException carrying the message.</summary>
        public void Error(int number, int severity, string message, string procedure)
        {
            Token(0xAA, w =>
            {
                w.Int32(number); w.Byte(1); w.Byte(severity);
                // The state byte is always 1, the server name is always "PostgreSQL" and the line
                // number is always 1. SQL Server sends its instance name and the line that failed.
                w.UsVarChar(message); w.BVarChar("PostgreSQL"); w.BVarChar(procedure ?? ""); w.Int32(1);
            });
        }

        /// <summary>COLMETADATA followed by one ROW per row.</summary>
        public void ResultSet(IList<TdsColumn> columns, IList<object[]> rows)
        {
            Byte(0x81);
            UInt16(columns.Count);
            foreach (var column in columns)
            {
                Int32(0);        // user type
                UInt16(0x0009);  // nullable, updatable unknown
                TypeInfo(column);
                BVarChar(column.Name);
            }

            foreach (var row in rows)
            {
                Byte(0xD1);
                for (var i = 0; i < columns.Count; i++)
                {
                    Value(columns[i], row[i]);
                }
            }
        }

        /// <summary>RETURNVALUE token for an output parameter.</summary>
        public void ReturnValue(int ordinal, string name, TdsColumn column, object value)
        {
            Byte(0xAC);
            UInt16(ordinal);
            BVarChar(name);
            Byte(1);
            Int32(0);
            UInt16(0x0001);
            TypeInfo(column);
            Value(column, value);
        }

        private void TypeInfo(TdsColumn column)
        {
            Byte((int)column.Type);
            switch (column.Type)
            {
                case TdsType.IntN: case TdsType.FloatN: case TdsType.BitN: case TdsType.Guid:
                    Byte(column.Length);
                    break;
                case TdsType.DecimalN:
                    // DECIMAL columns always declare precision 38, whatever the precision of the
                    // source column.
                    Byte(17); Byte(38); Byte(column.Scale);
                    break;
                case TdsType.DateTime2: case TdsType.Time:
                    // DATETIME2 and TIME always declare scale 7, not the scale the column was
                    // defined with.
                    Byte(7);
                    break;
                case TdsType.NVarChar:
                    UInt16(column.Max ? 0xFFFF : 8000);
                    // Every NVARCHAR column declares 8000 bytes or max and the same fixed
                    // collation. SQL Server sends each column's own length and collation.
                    Bytes(Collation);
                    break;
                case TdsType.VarBinary:
                    UInt16(column.Max ? 0xFFFF : 8000);
                    break;
            }
        }

        private void Value(TdsColumn column, object value)
        {
            var isNull = value == null || value is DBNull;
            switch (column.Type)
            {
                case TdsType.IntN:
                    Byte(isNull ? 0 : column.Length);
                    if (!isNull)
                    {
                        var number = Convert.ToInt64(value);
                        for (var i = 0; i < column.Length; i++) Byte((int)(number >> (8 * i)));
                    }
                    break;
                case TdsType.BitN:
                    Byte(isNull ? 0 : 1);
                    if (!isNull) Byte((bool)value ? 1 : 0);
                    break;
                case TdsType.FloatN:
                    Byte(isNull ? 0 : 8);
                    if (!isNull) Bytes(BitConverter.GetBytes(Convert.ToDouble(value)));
                    break;
                case TdsType.Guid:
                    Byte(isNull ? 0 : 16);
                    if (!isNull) Bytes(((Guid)value).ToByteArray());
                    break;
                case TdsType.DecimalN:
                    Byte(isNull ? 0 : 17);
                    if (!isNull) Decimal((decimal)value, column.Scale);
                    break;
                case TdsType.Date:
                    Byte(isNull ? 0 : 3);
                    if (!isNull) Days((DateTime)value);
                    break;
                case TdsType.Time:
                    Byte(isNull ? 0 : 5);
                    if (!isNull) Ticks(((TimeSpan)value).Ticks);
                    break;
                case TdsType.DateTime2:
                    Byte(isNull ? 0 : 8);
                    if (!isNull) { Ticks(((DateTime)value).TimeOfDay.Ticks); Days((DateTime)value); }
                    break;
                default:
                    var bytes = isNull ? null : value as byte[] ?? Encoding.Unicode.GetBytes(value.ToString());
                    if (!column.Max)
                    {
                        UInt16(isNull ? 0xFFFF : bytes.Length);
                        if (!isNull) Bytes(bytes);
                    }
                    else if (isNull)
                    {
                        Int64(-1);
                    }
                    else
                    {
                        // PLP: total length, one chunk, terminator.
                        Int64(bytes.Length);
                        if (bytes.Length > 0) { Int32(bytes.Length); Bytes(bytes); }
                        Int32(0);
                    }

                    break;
            }
        }

        private void Ticks(long ticks)
        {
            for (var i = 0; i < 5; i++) Byte((int)(ticks >> (8 * i)));
        }

        private void Days(DateTime value)
        {
            var days = (value.Date - DateTime.MinValue).Days;
            Byte(days); Byte(days >> 8); Byte(days >> 16);
        }

        private void Decimal(decimal value, int scale)
        {
            value = System.Decimal.Round(value, scale);
            var bits = System.Decimal.GetBits(value);
            var mantissa = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
            mantissa *= BigInteger.Pow(10, scale - ((bits[3] >> 16) & 0xFF));
            var bytes = new byte[16];
            var raw = mantissa.ToByteArray();
            Array.Copy(raw, bytes, Math.Min(raw.Length, 16));
            Byte(value < 0 ? 0 : 1);
            Bytes(bytes);
        }

        /// <summary>Scale of a decimal value, used to size DECIMAL columns.</summary>
        public static int ScaleOf(decimal value)
        {
            return (System.Decimal.GetBits(value)[3] >> 16) & 0xFF;
        }
    }
}
