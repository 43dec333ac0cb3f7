/*
 * Defines the request and response for uploading a PDF discharge summary to the PCEHR after
 * conversion. The request carries the PDF bytes, the patient, CDA header metadata and attachments;
 * the response's data is a CdaDocumentDetails object.
 */
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.DTO.PatientIdentifier;
using HIPS.ServiceContracts.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Pcehr.Message
{
    /// <summary>
    /// PDF bytes, patient and header must be non-null, while Attachments has no null check and each
    /// attachment in a supplied list is validated. Unlike the patient identifier, the header is
    /// validated by its declared type only.
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class UploadDischargeSummaryLevel1ARequest : RequestBase
    {
        /// <summary>
        /// PDF Document to convert and upload
        /// </summary>
        [MessageBodyMember(Order = 1)]
        [NotNullValidator]
        public byte[] PdfDocument { get; set; }

        /// <summary>
        /// Patient Identifier
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public PatientIdentifierBase PatientIdentifier { get; set; }

        /// <summary>
        /// CDA Header data
        /// </summary>
        [MessageBodyMember(Order = 3)]
        [ObjectValidator, NotNullValidator]
        public CdaHeaderMetadata CdaHeaderMetadata { get; set; }

        /// <summary>
        /// Attachments required
        /// </summary>
        [MessageBodyMember(Order = 4)]
        [ObjectCollectionValidator]
        public List<CdaAttachment> Attachments { get; set; }

    }

    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class UploadDischargeSummaryLevel1AResponse : DataResponseBase<CdaDocumentDetails>
    {
    }
}
