namespace HIPS.P2P.Common
{
    /// <summary>
    /// Indicates the change type of the related object in an auditable operation.
    /// </summary>
    public enum ChangeType
    {
        /// <summary>
        /// Represents an Add change type.
        /// </summary>
        Add = 1,
        /// <summary>
        /// Represents a Modify change type.
        /// </summary>
        Modify = 2,
        /// <summary>
        /// Represents a Deactivate change type.
        /// </summary>
        Deactivate = 3
    }
}
