/*
 * Logs every SOAP request and reply as indented XML at debug level. ServerLoggingBehavior is used
 * as a service attribute, and when the host applies dispatch behaviors it adds a
 * ServerLoggingInspector to the dispatch runtime of each endpoint. The inspector copies each
 * message into a buffer, writes one copy to the log, and hands a fresh copy back to WCF.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;
using HIPS.P2P.Common.Resource;
using log4net;
using log4net.Config;

namespace HIPS.P2P.Service.Implementation.Utility
{
    internal class ServerLoggingBehavior : Attribute, IServiceBehavior
    {
        public void AddBindingParameters(ServiceDescription serviceDescription,
            ServiceHostBase serviceHostBase, System.Collections.ObjectModel.Collection<ServiceEndpoint> endpoints,
            BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (var cdb in serviceHostBase.ChannelDispatchers)
            {
                // ChannelDispatchers holds ChannelDispatcherBase entries, so each one is cast to
                // ChannelDispatcher to reach its Endpoints.
                var cd = cdb as ChannelDispatcher;
                foreach (var ed in cd.Endpoints)
                {
                    ed.DispatchRuntime.MessageInspectors.Add(new ServerLoggingInspector());
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }

    internal class ServerLoggingInspector : IDispatchMessageInspector
    {
        /// <summary>
        /// Inside a static field initializer the current method belongs to ServerLoggingInspector,
        /// so the logger is named after this class.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        public ServerLoggingInspector()
        {
            XmlConfigurator.ConfigureAndWatch(new FileInfo(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "log4net.xml")));
        }
        
        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            if (Log.IsDebugEnabled)
            {
                LogExtensions.SetContext(null);

                // WCF can read a message only once, and buffering consumes the original. The
                // request is therefore replaced with a new copy from the same buffer, whose size
                // is capped at int.MaxValue bytes.
                var buffer = request.CreateBufferedCopy(int.MaxValue);
                Log.Debug("Request: " + GetMessageString(buffer));
                request = buffer.CreateMessage();
            }

            // No correlation state is returned, and BeforeSendReply does not use it.
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            if (Log.IsDebugEnabled)
            {
                LogExtensions.SetContext(null);

                var buffer = reply.CreateBufferedCopy(int.MaxValue);
                Log.Debug("Reply: " + GetMessageString(buffer));
                reply = buffer.CreateMessage();
            }
        }

        private static string GetMessageString(MessageBuffer buffer)
        {
            var message = buffer.CreateMessage();
            var sb = new System.Text.StringBuilder();

            // No XML declaration is written, so each logged message starts directly at the
            // envelope.
            var settings = new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = true
            };

            using (var writer = XmlWriter.Create(sb, settings))
            {
                message.WriteMessage(writer);
            }

            return sb.ToString();
        }
    }
}
