using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;
using System.Xml.Schema;

namespace HIPS.SelfHost
{
    /// <summary>
    /// Declares the xsd prefix on the body of a received request (service) or reply (client) that lacks it. Mono's
    /// XmlSerializer declares xsi and xsd on the SOAP Body, and Mono's message security encrypts only the Body's content,
    /// so a value typed xsi:type="xsd:base64Binary" (a byte[] metadataValue) arrives with an undeclared prefix that
    /// XmlSerializer cannot read.
    /// </summary>
    public class BodyNamespacesBehavior : IServiceBehavior, IDispatchMessageInspector, IEndpointBehavior, IClientMessageInspector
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

        /// <summary>
        /// Adds the inspector to the client endpoint.
        /// </summary>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(this);
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            request = Declared(request);
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            reply = Declared(reply);
        }

        /// <summary>
        /// Gives a message whose body element declares the xsd prefix (empty messages and faults as they are).
        /// </summary>
        private static Message Declared(Message message)
        {
            if (message.IsEmpty || message.IsFault)
            {
                return message;
            }

            var document = new XmlDocument();
            XmlElement body;
            using (XmlDictionaryReader reader = message.GetReaderAtBodyContents())
            {
                body = (XmlElement)document.ReadNode(reader);
            }

            if (body.GetNamespaceOfPrefix("xsd").Length == 0)
            {
                body.SetAttribute("xmlns:xsd", XmlSchema.Namespace);
            }

            Message declared = Message.CreateMessage(message.Version, null, new XmlNodeReader(body));
            declared.Headers.CopyHeadersFrom(message);
            declared.Properties.CopyProperties(message.Properties);
            return declared;
        }
    }
}
