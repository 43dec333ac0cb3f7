namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// What an address of a person in a CDA document is used for.
    /// </summary>
    public enum AddressPurpose
    {
        /// <summary>
        /// No purpose is given.
        /// </summary>
        None,

        /// <summary>
        /// The address of a place of business.
        /// </summary>
        Business,

        /// <summary>
        /// The address for mail.
        /// </summary>
        Mailing,

        /// <summary>
        /// A temporary address.
        /// </summary>
        Temporary,

        /// <summary>
        /// The address where the person lives.
        /// </summary>
        Residential,

        /// <summary>
        /// An address for financial matters, such as billing.
        /// </summary>
        Financial,

        /// <summary>
        /// The purpose is not known.
        /// </summary>
        Unknown
    }
}
