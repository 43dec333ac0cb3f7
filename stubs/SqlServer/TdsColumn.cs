// Stand-in for SQL Server: describes one column of a result set in TDS terms.
using System;
using System.Collections.Generic;

namespace SqlServer
{
    /// <summary>
    /// A result column: its name and the TDS type its PostgreSQL values are sent as.
    /// </summary>
    public sealed class TdsColumn
    {
        public string Name { get; set; }

        public TdsType Type { get; set; }

        /// <summary>Byte length of INTN/FLTN/BITN/GUID values.</summary>
        public int Length { get; set; }

        /// <summary>Scale of DECIMAL values.</summary>
        public int Scale { get; set; }

        /// <summary>True for nvarchar(max)/varbinary(max).</summary>
        public bool Max { get; set; }

        /// <summary>
        /// Picks the TDS type for a column from its .NET type, its PostgreSQL type name and the
        /// values read (which size the DECIMAL scale and the string/binary max flag).
        /// </summary>
        public static TdsColumn For(string name, Type type, string postgresType, IList<object[]> rows, int index)
        {
            var column = new TdsColumn { Name = name, Type = TdsType.NVarChar };
            if (type == typeof(int)) { column.Type = TdsType.IntN; column.Length = 4; }
            else if (type == typeof(long)) { column.Type = TdsType.IntN; column.Length = 8; }
            else if (type == typeof(short)) { column.Type = TdsType.IntN; column.Length = 2; }
            else if (type == typeof(byte)) { column.Type = TdsType.IntN; column.Length = 1; }
            else if (type == typeof(bool)) { column.Type = TdsType.BitN; column.Length = 1; }
            else if (type == typeof(double) || type == typeof(float)) { column.Type = TdsType.FloatN; column.Length = 8; }
            else if (type == typeof(Guid)) { column.Type = TdsType.Guid; column.Length = 16; }
            else if (type == typeof(TimeSpan)) { column.Type = TdsType.Time; }
            else if (type == typeof(DateTime) || type == typeof(DateTimeOffset)) { column.Type = postgresType == "date" ? TdsType.Date : TdsType.DateTime2; }
            else if (type == typeof(decimal)) { column.Type = TdsType.DecimalN; }
            else if (type == typeof(byte[])) { column.Type = TdsType.VarBinary; }

            foreach (var row in rows)
            {
                var value = row[index];
                if (value is decimal) column.Scale = Math.Max(column.Scale, TdsWriter.ScaleOf((decimal)value));
                else if (value is byte[]) column.Max |= ((byte[])value).Length > 8000;
                else if (column.Type == TdsType.NVarChar && !(value is DBNull)) column.Max |= value.ToString().Length > 4000;
            }

            return column;
        }
    }
}
