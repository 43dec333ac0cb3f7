namespace HIPS.P2P.Common
{
    /// <summary>
    /// Represents identifier types that are to be treated specially.
    /// </summary>
    /// <remarks>
    /// These values correspond to ProviderIdentifierType values.
    /// Certain identifier types are to be treated specially: the National
    /// Databases Management System issues them so that we don't need to.
    /// Be aware that the values in this enum will need to match the
    /// database values.
    /// </remarks>
    public enum NationalProviderIdentifierType
    {
        /// <summary>
        /// Values must match the stored identifier type ids; 1 and 2 are unused.
        /// </summary>
        None = 0,

        // NHSD Identifiers.
        NHSDI = 3,
        NHSDO = 4,

        // HPI-issued Identifiers.
        HPII = 5,
        HPIO = 6,
        AHPRA = 7,
        ABN = 8,
        ACN = 9,
        PLID = 10,
        NHSDS = 11,
        PVN = 12,
    }
}
