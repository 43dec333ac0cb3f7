/*
 * Passes sealed message delivery requests straight to the ISealedMessageDelivery WCF service and
 * returns its response.
 */
using System.ServiceModel;
using HIPS.SMD.Service.Contract.Contracts;
using HIPS.SMD.Service.Contract.Types.Smd;

namespace HIPS.SMD.Client.Proxy
{
    public class SealedMessageDeliveryProxy : ClientBase<ISealedMessageDelivery>
    {
        public SealedMessageDeliveryProxy(string endpointName) : base(endpointName) {}

        public deliverResponse1 deliver(deliverRequest request)
        {
            // Service faults and communication errors are thrown here as exceptions to the caller.
            return Channel.deliver(request);
        }
    }
}
