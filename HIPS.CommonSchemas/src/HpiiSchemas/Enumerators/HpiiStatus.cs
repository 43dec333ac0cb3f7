namespace HIPS.HpiiSchemas.Enumerators
{
    /// <summary>
    /// The status the HI Service gives an HPI-I.
    /// </summary>
    public enum HpiiStatus
    {
        /// <summary>
        /// The HPI-I is in use (code A).
        /// </summary>
        Active,

        /// <summary>
        /// The HPI-I was deactivated (code D).
        /// </summary>
        Deactivated,

        /// <summary>
        /// The HPI-I was retired (code R).
        /// </summary>
        Retired
    }
}
