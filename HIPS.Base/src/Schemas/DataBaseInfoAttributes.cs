using System;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.Base.Schemas
{
    /// <summary>
    /// Marks a schema property as a database column and says how the data access layer treats it.
    /// Properties without it are neither filled from result sets nor sent as parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class DataBaseInfoAttributes : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataBaseInfoAttributes"/> class.
        /// </summary>
        /// <param name="columnType">How the column takes part in the procedures.</param>
        public DataBaseInfoAttributes(DatabaseColumnType columnType)
        {
            ColumnType = columnType;
        }

        /// <summary>
        /// Gets how the column takes part in the procedures.
        /// </summary>
        public DatabaseColumnType ColumnType { get; private set; }
    }
}
