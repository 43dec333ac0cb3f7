/*
 * Forwards sealed message retrieval requests to the ISealedMessageRetrieval WCF service and
 * returns its reply unchanged.
 */
using System.ServiceModel;
using HIPS.SMD.Service.Contract.Contracts;
using HIPS.SMD.Service.Contract.Types.Smr;

namespace HIPS.SMD.Client.Proxy
{
    public class SealedMessageRetrievalProxy : ClientBase<ISealedMessageRetrieval>
    {
        public SealedMessageRetrievalProxy(string endpointName) : base(endpointName) {}

        /// <summary>
        /// These retrieve types come from the Smr namespace, distinct from the same-named error
        /// retrieval types.
        /// </summary>
        public retrieveResponse1 retrieve(retrieveRequest request)
        {
            return Channel.retrieve(request);
        }
    }
}
