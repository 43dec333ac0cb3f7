// Stand-in for SQL Server: one parameter of an RPC request (stored procedure or sp_executesql call).
using System;
using System.Globalization;
using System.Linq;
using NpgsqlTypes;

namespace SqlServer
{
    /// <summary>
    /// A parameter as SqlClient sent it: name, output flag, value and the PostgreSQL type matching its TDS type.
    /// </summary>
    public sealed class RpcParameter
    {
        /// <summary>Name as sent, with its "@".</summary>
        public string Name { get; set; }

        public bool Output { get; set; }

        /// <summary>The value; DBNull.Value for NULL.</summary>
        public object Value { get; set; }

        public NpgsqlDbType DbType { get; set; }

        /// <summary>
        /// The value in PostgreSQL's text form, sent untyped so that PostgreSQL takes the type of
        /// the function parameter it is bound to.
        /// </summary>
        public object Text()
        {
            var value = Value;
            if (value is DBNull) return value;
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            if (value is DateTimeOffset) return ((DateTimeOffset)value).ToString("yyyy-MM-dd HH:mm:ss.fffffffzzz", CultureInfo.InvariantCulture);
            if (value is TimeSpan) return ((TimeSpan)value).ToString("c", CultureInfo.InvariantCulture);
            if (value is byte[]) return "\\x" + string.Concat(((byte[])value).Select(b => b.ToString("x2")));
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }
    }
}
