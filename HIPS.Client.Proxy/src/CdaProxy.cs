using System.ServiceModel;
using HIPS.ServiceContracts.Cda;
using HIPS.ServiceContracts.Cda.Message;

namespace HIPS.Client.Proxy
{
    /// <summary>
    /// Thin proxy over the HIPS CDA service contract; each call goes straight through the WCF
    /// channel and faults reach the caller.
    /// </summary>
    public class CdaProxy : ClientBase<ICdaService>
    {
        /// <summary>
        /// The name must match an endpoint element in the client configuration, or construction
        /// throws.
        /// </summary>
        public CdaProxy(string endpointName) : base(endpointName)
        {
        }

        public PackageCdaResponse PackageCdaDocument(PackageCdaRequest request)
        {
            return Channel.PackageCdaDocument(request);
        }

        public UnpackageCdaResponse UnpackageCdaDocument(UnpackageCdaRequest request)
        {
            return Channel.UnpackageCdaDocument(request);
        }

        public GetCdaContentResponse GetCdaContent(GetCdaContentRequest request)
        {
            return Channel.GetCdaContent(request);
        }

        public CreateDischargeSummaryLevel1AResponse CreateDischargeSummaryLevel1A(CreateDischargeSummaryLevel1ARequest request)
        {
            return Channel.CreateDischargeSummaryLevel1A(request);
        }
    }
}
