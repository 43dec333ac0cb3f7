using System.Collections.Generic;
using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual;
using HIPS.ServiceContracts.Common.DTO.PatientIdentifier;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using CdaAttachment = HIPS.ServiceContracts.Common.DTO.CdaAttachment;
using CdaHeaderMetadata = HIPS.ServiceContracts.Common.DTO.CdaHeaderMetadata;
using MessageAddressee = HIPS.ServiceContracts.Common.DTO.MessageAddressee;

namespace HIPS.ServiceContracts.Cda.Message
{
    /// <summary>
    /// Message representing the request to create a level 1a
    /// discharge summary (as p3 input) for a patient
    /// for a set of providers and healthcare organisations.
    /// </summary>
    [ServiceKnownType(typeof (Common.Message.RequestBase))]
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Cda.Namespace)]
    public class CreateDischargeSummaryLevel1ARequest : Common.Message.RequestBase
    {
        /// <summary>
        /// Attachments to be included with the CDA discharge summary. Optional.
        /// </summary>
        [MessageBodyMember(Order = 4)]
        [ObjectCollectionValidator]
        public List<CdaAttachment> Attachments { get; set; }

        /// <summary>
        /// CDA header metadata for the discharge summary.
        /// </summary>
        [MessageBodyMember(Order = 3)]
        [ObjectValidator]
        [NotNullValidator]
        public CdaHeaderMetadata CdaHeaderMetadata { get; set; }

        /// <summary>
        /// Patient identifier associated with message creation
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [ObjectValidator(ValidateActualType = true)]
        [NotNullValidator]
        public PatientIdentifierBase PatientIdentifier { get; set; }

        /// <summary>
        /// The PDF attachment being sent as CDA.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        [NotNullValidator]
        public byte[] PdfDocument { get; set; }
    }

    /// <summary>
    /// Response carrying the created document details; it adds no members of its own.
    /// </summary>
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Cda.Namespace)]
    public class CreateDischargeSummaryLevel1AResponse : Common.Message.DataResponseBase<CdaDocumentDetails>
    {
    }
}
