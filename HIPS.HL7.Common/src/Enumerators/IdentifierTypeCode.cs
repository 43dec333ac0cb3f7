namespace HIPS.HL7.Common.Enumerators
{
    /// <summary>
    /// The types of patient identifier (HL7 table 0203) that the loaders look for in a list of
    /// identifiers (CX-5, identifier type code).
    /// </summary>
    public enum IdentifierTypeCode
    {
        /// <summary>
        /// Patient internal identifier: the enterprise (state) patient identifier.
        /// </summary>
        PI,

        /// <summary>
        /// Patient external identifier: the medical record number a patient administration system
        /// sends.
        /// </summary>
        PT,

        /// <summary>
        /// Medical record number.
        /// </summary>
        MedicalRecordNumber,

        /// <summary>
        /// The identifier of the minimum dataset, which a result message gives as the primary
        /// patient identifier.
        /// </summary>
        MinimumDataset
    }
}
