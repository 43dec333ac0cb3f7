/*
 * Calls the ITransportResponseRetrieval WCF service through one configured channel, offering
 * retrieve and remove operations that each pass requests through unchanged.
 */
using System.ServiceModel;
using HIPS.SMD.Service.Contract.Contracts;
using HIPS.SMD.Service.Contract.Types.Trr;

namespace HIPS.SMD.Client.Proxy
{
    public class TransportResponseRetrievalProxy : ClientBase<ITransportResponseRetrieval>
    {
        public TransportResponseRetrievalProxy(string endpointName) : base(endpointName) {}

        public retrieveResponse1 retrieve(retrieveRequest request)
        {
            return Channel.retrieve(request);
        }
        
        /// <summary>
        /// Uses the same channel as retrieve, so both calls go to the same endpoint.
        /// </summary>
        public removeResponse remove(removeRequest request)
        {
            return Channel.remove(request);
        }
    }
}
