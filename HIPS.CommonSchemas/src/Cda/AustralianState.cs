namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// An Australian state or territory of an address in a CDA document.
    /// </summary>
    public enum AustralianState
    {
        /// <summary>
        /// No state or territory is given.
        /// </summary>
        Default,

        /// <summary>
        /// New South Wales (NSW).
        /// </summary>
        New_South_Wales,

        /// <summary>
        /// Victoria (VIC).
        /// </summary>
        Victoria,

        /// <summary>
        /// Queensland (QLD).
        /// </summary>
        Queensland,

        /// <summary>
        /// South Australia (SA).
        /// </summary>
        South_Australia,

        /// <summary>
        /// Western Australia (WA).
        /// </summary>
        Western_Australia,

        /// <summary>
        /// Tasmania (TAS).
        /// </summary>
        Tasmania,

        /// <summary>
        /// Northern Territory (NT).
        /// </summary>
        Northern_Territory,

        /// <summary>
        /// Australian Capital Territory (ACT).
        /// </summary>
        Australian_Capital_Territory
    }
}
