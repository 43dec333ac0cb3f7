using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using HIPS.SMD.Service.Contract.Contracts;
using HIPS.SMD.Service.Contract.Types.Smd;
using HIPS.SMD.Service.Implementation.Client.Inspector;
using HIPS.SMD.Service.Implementation.Utility;

namespace HIPS.SMD.Service.Implementation.Client
{
    [DebuggerStepThrough]
    [GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SealedMessageDeliveryClient : ClientBase<ISealedMessageDelivery>, ISealedMessageDelivery
    {
        private ServiceInvocation invocation;

        public SealedMessageDeliveryClient(string endpointConfigurationName, string remoteAddress) :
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
