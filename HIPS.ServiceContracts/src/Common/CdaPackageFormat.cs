using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common
{
    /// <summary>
    /// Enumberation of CDA package file formats.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public enum CdaPackageFormat
    {
        /// <summary>
        /// Unkown package format.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// The CDA package is to be formatted as an XDM zip file (with internalised filenames).
        /// </summary>
        [EnumMember]
        XdmZip,

        /// <summary>
        /// The CDA package is to be formtted as an HL7 MDM message with MIME attachments.
        /// </summary>
        [EnumMember]
        Hl7Mdm
    }
}
