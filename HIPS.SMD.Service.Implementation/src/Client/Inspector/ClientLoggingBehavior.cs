/*
 * Endpoint behavior that does its work only in ApplyClientBehavior, which registers a
 * ClientLoggingInspector holding the ServiceInvocation given to the constructor. The delivery
 * clients each create one ServiceInvocation, attach this behavior, and expose that same instance
 * through their Invocation property.
 */
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace HIPS.SMD.Service.Implementation.Client.Inspector
{
    public class ClientLoggingBehavior : IEndpointBehavior
    {
        private ServiceInvocation invocation;

        public ClientLoggingBehavior(ServiceInvocation invocation)
        {
            this.invocation = invocation;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
            //No implementation required
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Runs when the channel factory opens, so the clients add this behavior in their
            // constructors, before any call.
            clientRuntime.MessageInspectors.Add(new ClientLoggingInspector(invocation));
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            //No implementation required
        }

        public void Validate(ServiceEndpoint endpoint)
        {
            //No implementation required
        }
    }
}
