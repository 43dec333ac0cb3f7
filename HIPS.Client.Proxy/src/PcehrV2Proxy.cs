/*
 * Exposes the version 2 PCEHR service contract as a WCF client in which every operation takes one
 * request message and returns one response message. The methods only forward, so building requests
 * and reading responses is left to the caller, and all eight operations share the one endpoint
 * named at construction.
 */
using System.ServiceModel;
using HIPS.ServiceContracts.Pcehr;
using HIPS.ServiceContracts.Pcehr.Message;

namespace HIPS.Client.Proxy
{
    /// <summary>
    /// Thin proxy over the HIPS PCEHR service contract (version 2); each call goes straight through
    /// the WCF channel and faults reach the caller.
    /// </summary>
    public class PcehrV2Proxy : ClientBase<IPcehrServiceV2>
    {
        /// <summary>
        /// The name must match an endpoint element in the client configuration, or construction
        /// throws.
        /// </summary>
        public PcehrV2Proxy(string endpointName) : base(endpointName)
        {
        }

        /// <summary>
        /// Upload and supersede share this single call, and nothing in this class decides between
        /// them.
        /// </summary>
        public UploadDischargeSummaryLevel1AResponse UploadOrSupersedeDischargeSummaryLevel1A(UploadDischargeSummaryLevel1ARequest request)
        {
            return Channel.UploadOrSupersedeDischargeSummaryLevel1A(request);
        }

        public RefreshPatientParticipationStatusResponse RefreshPatientParticipationStatus(RefreshPatientParticipationStatusRequest request)
        {
            return Channel.RefreshPatientParticipationStatus(request);
        }

        public IsPcehrAdvertisedLocalResponse IsPcehrAdvertisedLocal(IsPcehrAdvertisedLocalRequest request)
        {
            return Channel.IsPcehrAdvertisedLocal(request);
        }

        /// <summary>
        /// There is no separate removal method, so the request alone must say whether to upload or
        /// remove. The same holds for imaging below.
        /// </summary>
        public UploadOrRemovePathologyResponse UploadOrRemovePathology(UploadOrRemovePathologyRequest request)
        {
            return Channel.UploadOrRemovePathology(request);
        }

        public UploadOrRemoveImagingResponse UploadOrRemoveImaging(UploadOrRemoveImagingRequest request)
        {
            return Channel.UploadOrRemoveImaging(request);
        }

        public GetHealthRecordOverviewResponse GetHealthRecordOverview(GetHealthRecordOverviewRequest request)
        {
            return Channel.GetHealthRecordOverview(request);
        }

        public GetPathologyReportViewResponse GetPathologyReportView(GetPathologyReportViewRequest request)
        {
            return Channel.GetPathologyReportView(request);
        }

        public GetDiagnosticImagingReportViewResponse GetDiagnosticImagingReportView(GetDiagnosticImagingReportViewRequest request)
        {
            return Channel.GetDiagnosticImagingReportView(request);
        }
    }
}
