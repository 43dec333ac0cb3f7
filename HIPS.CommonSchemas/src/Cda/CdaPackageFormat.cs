namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// The form in which a CDA document is packaged for sending or is received.
    /// </summary>
    public enum CdaPackageFormat
    {
        /// <summary>
        /// The CDA document alone, unsigned and without attachments.
        /// </summary>
        RawDocument,

        /// <summary>
        /// A signed XDM zip package holding the document and its attachments.
        /// </summary>
        XdmZip,

        /// <summary>
        /// A signed XDM zip package wrapped in an HL7 MDM message.
        /// </summary>
        Hl7Mdm
    }
}
