namespace HIPS.P2P.Common
{
    /// <summary>
    /// Represents the provider status—the status of the provider agreement
    /// between the end provider and Medicare Australia.
    /// </summary>
    public enum ProviderStatus
    {
        /// <summary>
        /// The status of the provider agreement is unknown.
        /// </summary>
        None = 0,

        /// <summary>
        /// The provider is subscribed to receiving Medicare Online services.
        /// </summary>
        Active = 1,

        /// <summary>
        /// The provider's status has temporarily changed and they cannot
        /// receive or send Medicare Online claims, but they are expected to
        /// return to Active status at a later date.
        /// </summary>
        Deactivated = 2,

        /// <summary>
        /// The provider is no longer subscribed to Medicare Online Services.
        /// </summary>
        Retired = 3
    }
}
