namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// The kind of a file attached to a CDA document.
    /// </summary>
    public enum AttachmentType
    {
        /// <summary>
        /// A PDF document, such as the report a CDA document wraps.
        /// </summary>
        EncapsulatedPdf,

        /// <summary>
        /// An image, such as an organisation's logo.
        /// </summary>
        Image,

        /// <summary>
        /// A PNG image.
        /// </summary>
        PNG,

        /// <summary>
        /// A JPEG image.
        /// </summary>
        JPG,

        /// <summary>
        /// A plain text file.
        /// </summary>
        Text,

        /// <summary>
        /// A text message.
        /// </summary>
        TextMessage,

        /// <summary>
        /// Structured key and value data, sent as a PDF.
        /// </summary>
        StructuredKeyValue,

        /// <summary>
        /// An Excel workbook.
        /// </summary>
        Excel
    }
}
