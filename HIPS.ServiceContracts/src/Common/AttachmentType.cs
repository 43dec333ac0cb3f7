namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// Indicates the type of attachment.
    /// </summary>
    public enum AttachmentType
    {
        /// <summary>
        /// Default value; with no DataContract or EnumMember attributes, this enum serializes by
        /// its member names under the serializer's default rules.
        /// </summary>
        None = 0,

        /// <summary>
        /// A JPEG attachment.
        /// </summary>
        AttachedImageJpeg = 1,

        /// <summary>
        /// A PNG attachment.
        /// </summary>
        AttachedImagePng = 2,

        /// <summary>
        /// A TIFF attachment.
        /// </summary>
        AttachedImageTiff = 3,

        /// <summary>
        /// A GIF attachment.
        /// </summary>
        AttachedImageGif = 4,

        /// <summary>
        /// A PDF attachment.
        /// </summary>
        AttachedDocumentPdf = 5,

        /// <summary>
        /// A organisation logo attachment.
        /// </summary>
        OrganisationalLogoPng = 6
    }
}
