// Stand-in for SQL Server: an error the stand-in reports itself, with the SQL Server error number SqlClient shows.
using System;

namespace SqlServer
{
    /// <summary>
    /// A request the stand-in refuses (unknown procedure, unknown parameter, distributed
    /// transaction); it reaches the client as an ERROR token with <see cref="Number"/>.
    /// </summary>
    public sealed class StandInException : Exception
    {
        public StandInException(int number, string message) : base(message)
        {
            Number = number;
        }

        public int Number { get; private set; }
    }
}
