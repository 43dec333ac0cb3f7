using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace HIPS.SelfHost
{
    /// <summary>
    /// Puts the reply message ID an operation set (OperationContext.OutgoingMessageHeaders.MessageId) into the reply.
    /// Mono's dispatcher copies it there, then sets RelatesTo, and Mono's RelatesTo setter removes the MessageID
    /// header; the SMD services' callers require the reply's MessageID.
    /// </summary>
    public class ReplyMessageIdBehavior : IServiceBehavior, IDispatchMessageInspector
    {
        /// <summary>
        /// Adds the inspector to every endpoint of the service.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
            {
                foreach (EndpointDispatcher endpointDispatcher in channelDispatcher.Endpoints)
                {
                    endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this);
                }
            }
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            return null;
        }

        /// <summary>
        /// Adds the operation's reply message ID when the reply lacks it.
        /// </summary>
        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            OperationContext context = OperationContext.Current;
            if (reply != null && reply.Headers.MessageId == null && context != null && context.OutgoingMessageHeaders.MessageId != null)
            {
                reply.Headers.MessageId = context.OutgoingMessageHeaders.MessageId;
            }
        }
    }
}
