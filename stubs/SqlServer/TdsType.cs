// Stand-in for SQL Server: the TDS data types the stand-in sends in result sets and output parameters.
namespace SqlServer
{
    /// <summary>
    /// TDS type codes of the columns sent back; every PostgreSQL value is sent as one of these.
    /// </summary>
    public enum TdsType
    {
        Guid = 0x24,
        IntN = 0x26,
        Date = 0x28,
        Time = 0x29,
        DateTime2 = 0x2A,
        BitN = 0x68,
        DecimalN = 0x6A,
        FloatN = 0x6D,
        VarBinary = 0xA5,
        NVarChar = 0xE7
    }
}
