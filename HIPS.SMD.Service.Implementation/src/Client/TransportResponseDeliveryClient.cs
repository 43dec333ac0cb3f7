using HIPS.SMD.Service.Contract.Contracts;
using HIPS.SMD.Service.Contract.Types.Trd;
using HIPS.SMD.Service.Implementation.Client.Inspector;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace HIPS.SMD.Service.Implementation.Client
{
    [DebuggerStepThrough]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class TransportResponseDeliveryClient : ClientBase<ITransportResponseDelivery>, ITransportResponseDelivery
    {
        private ServiceInvocation invocation;

        public TransportResponseDeliveryClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
            this.InitialiseLoggingBehavior();
        }


        public ServiceInvocation Invocation
        {
            get { return invocation; }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public deliverResponse1 deliver(deliverRequest request)
        {
            return base.Channel.deliver(request);
        }

        public deliverResponse deliver(TransportResponseType[] deliver1)
        {
            var request = new deliverRequest();
            request.deliver = deliver1;
            deliverResponse1 retVal = ((ITransportResponseDelivery)(this)).deliver(request);
            return retVal.deliverResponse;
        }

        /// <summary>
        /// Attach the logging behavior.
        /// </summary>
        private void InitialiseLoggingBehavior()
        {
            invocation = new ServiceInvocation();
            Endpoint.Behaviors.Add(new ClientLoggingBehavior(invocation));
        }
    }
}
