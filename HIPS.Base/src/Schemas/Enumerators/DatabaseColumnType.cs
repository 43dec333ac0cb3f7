namespace HIPS.Base.Schemas.Enumerators
{
    /// <summary>
    /// How a schema property takes part in the stored procedures of its table.
    /// </summary>
    public enum DatabaseColumnType
    {
        /// <summary>
        /// A column that is only read back from the procedures' result sets.
        /// </summary>
        Data,

        /// <summary>
        /// A column that is read back and also passed as a parameter to the insert and update
        /// procedures.
        /// </summary>
        InWhereArray,

        /// <summary>
        /// An identity key: the database generates it on insert and hands it back through an output
        /// parameter; update and delete pass it to pick the row.
        /// </summary>
        PrimaryKey,

        /// <summary>
        /// A key the caller supplies: passed to the insert, update and delete procedures.
        /// </summary>
        PrimaryKeyNoIdentity
    }
}
