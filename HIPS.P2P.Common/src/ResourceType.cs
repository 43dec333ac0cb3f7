namespace HIPS.P2P.Common
{
    /// <summary>
    /// Indicates the type of resource that logged the resource audit.
    /// </summary>
    public enum ResourceType
    {
        /// <summary>
        /// Represents a resource stored in the Service Metadata Database (SMD).
        /// </summary>
        SMD = 0,
        /// <summary>
        /// Represents a resource stored in the National Entity Persistence Service (NEPS).
        /// </summary>
        NEPS = 1
    }
}
