using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Pcehr.Message;
using WCFExtras.Wsdl.Documentation;

namespace HIPS.ServiceContracts.Pcehr
{
    /// <summary>
    /// Contract for the HIPS PCEHR service request/response operations (version 2). Failures
    /// come back as typed faults.
    /// </summary>
    [XmlComments]
    [ServiceContract(Namespace = Constants.ServiceContracts.Pcehr.Namespace)]
    public interface IPcehrServiceV2
    {
        /// <summary>
        /// Upload a Level 1A discharge summary built around a PDF document to the patient's PCEHR,
        /// superseding the earlier version of its document set when there is one.
        /// </summary>
        /// <param name="request">The PDF document, the patient, the CDA header details and the attachments.</param>
        /// <returns>The details of the document built and queued for upload.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        [FaultContract(typeof(InvalidUserFault))]
        [FaultContract(typeof(HiServiceFault))]
        [FaultContract(typeof(PcehrServiceFault))]
        [FaultContract(typeof(ItemNotFoundFault))]
        UploadDischargeSummaryLevel1AResponse UploadOrSupersedeDischargeSummaryLevel1A(UploadDischargeSummaryLevel1ARequest request);

        /// <summary>
        /// Refresh the patient's participation status from the PCEHR system when needed.
        /// </summary>
        /// <param name="request">The patient, the hospital the patient disclosed a PCEHR to, and when to ask again.</param>
        /// <returns>The patient's participation status.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        [FaultContract(typeof(InvalidUserFault))]
        [FaultContract(typeof(HiServiceFault))]
        [FaultContract(typeof(PcehrServiceFault))]
        [FaultContract(typeof(ItemNotFoundFault))]
        RefreshPatientParticipationStatusResponse RefreshPatientParticipationStatus(RefreshPatientParticipationStatusRequest request);

        /// <summary>
        /// Find out whether the PCEHR system advertises a record for a patient known locally.
        /// </summary>
        /// <param name="request">The patient.</param>
        /// <returns>Whether a PCEHR exists and whether it needs an access code.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        [FaultContract(typeof(InvalidUserFault))]
        [FaultContract(typeof(ItemNotFoundFault))]
        IsPcehrAdvertisedLocalResponse IsPcehrAdvertisedLocal(IsPcehrAdvertisedLocalRequest request);

        /// <summary>
        /// Queue the pathology report of an HL7 message to be uploaded to, or removed from, the
        /// patient's PCEHR.
        /// </summary>
        /// <param name="request">The HL7 message, the report and where the report was found.</param>
        /// <returns>The outcome of placing the report on the queue.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        [FaultContract(typeof(InvalidUserFault))]
        [FaultContract(typeof(HiServiceFault))]
        [FaultContract(typeof(PcehrServiceFault))]
        [FaultContract(typeof(ItemNotFoundFault))]
        UploadOrRemovePathologyResponse UploadOrRemovePathology(UploadOrRemovePathologyRequest request);

        /// <summary>
        /// Queue the diagnostic imaging report of an HL7 message to be uploaded to, or removed from,
        /// the patient's PCEHR.
        /// </summary>
        /// <param name="request">The HL7 message, the report and where the report was found.</param>
        /// <returns>The outcome of placing the report on the queue.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        [FaultContract(typeof(InvalidUserFault))]
        [FaultContract(typeof(HiServiceFault))]
        [FaultContract(typeof(PcehrServiceFault))]
        [FaultContract(typeof(ItemNotFoundFault))]
        UploadOrRemoveImagingResponse UploadOrRemoveImaging(UploadOrRemoveImagingRequest request);

        /// <summary>
        /// Get the health record overview of the patient's PCEHR.
        /// </summary>
        /// <param name="request">The patient and the length of the clinical synopsis.</param>
        /// <returns>The overview.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        [FaultContract(typeof(InvalidUserFault))]
        [FaultContract(typeof(ItemNotFoundFault))]
        GetHealthRecordOverviewResponse GetHealthRecordOverview(GetHealthRecordOverviewRequest request);

        /// <summary>
        /// Get the pathology reports on the patient's PCEHR of a period.
        /// </summary>
        /// <param name="request">The patient and the period.</param>
        /// <returns>The pathology reports and the patient's profile.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        [FaultContract(typeof(InvalidUserFault))]
        [FaultContract(typeof(ItemNotFoundFault))]
        GetPathologyReportViewResponse GetPathologyReportView(GetPathologyReportViewRequest request);

        /// <summary>
        /// Get the diagnostic imaging reports on the patient's PCEHR of a period.
        /// </summary>
        /// <param name="request">The patient and the period.</param>
        /// <returns>The diagnostic imaging reports and the patient's profile.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        [FaultContract(typeof(InvalidUserFault))]
        [FaultContract(typeof(ItemNotFoundFault))]
        GetDiagnosticImagingReportViewResponse GetDiagnosticImagingReportView(GetDiagnosticImagingReportViewRequest request);
    }
}
