/*
 * Sends transport response delivery requests to the ITransportResponseDelivery WCF service and
 * returns its response unchanged.
 */
using System.ServiceModel;
using HIPS.SMD.Service.Contract.Contracts;
using HIPS.SMD.Service.Contract.Types.Trd;

namespace HIPS.SMD.Client.Proxy
{
    public class TransportResponseDeliveryProxy : ClientBase<ITransportResponseDelivery>
    {
        public TransportResponseDeliveryProxy(string endpointName) : base(endpointName) {}

        /// <summary>
        /// The request and response types come from the Trd namespace, not the Smd ones.
        /// </summary>
        public deliverResponse1 deliver(deliverRequest request)
        {
            return Channel.deliver(request);
        }
    }
}
