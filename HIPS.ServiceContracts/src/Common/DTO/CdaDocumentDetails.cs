using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// A CDA document created by HIPS, with its attachments.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class CdaDocumentDetails
    {
        /// <summary>
        /// Gets or sets the CDA XML document.
        /// </summary>
        [DataMember]
        public byte[] CdaDocumentXmlBytes { get; set; }

        /// <summary>
        /// Gets or sets the files attached to the document.
        /// </summary>
        [DataMember]
        public List<CdaAttachment> Attachments { get; set; }
    }
}
