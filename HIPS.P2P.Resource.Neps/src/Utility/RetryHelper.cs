/*
 * Both Neps services pass their call through InvokeWithRetry along with their AuditRecords list. A
 * ProtocolException is turned once, by ExtractServiceMessageFault, into a typed serviceMessages
 * fault and thrown without retry. The services catch that typed fault and map its detail into
 * their results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

namespace HIPS.P2P.Resource.Neps.Utility
{
    /// <summary>
    /// Runs a service call up to five times. Only timeouts, communication errors and service faults
    /// with a retryable message code are retried; other protocol errors and service faults end the
    /// loop at once.
    /// </summary>
    class RetryHelper
    {
        private const int NUMBER_OF_ATTEMPTS = 5;

        /// <summary>
        /// Each code is compared by exact, case-sensitive match.
        /// </summary>
        private static readonly string[] RETRYABLE_SERVICE_MESSAGE_CODES = new string[]{
            "SYS00000", "SYS00100", "SYS00313"
        };


        internal static TReturn InvokeWithRetry<TReturn>(Func<TReturn> operation, List<HIPS.P2P.Common.Model.ResourceAudit> auditRecords)
        {
            Exception lastException = null;
            for (var i = 0; i < NUMBER_OF_ATTEMPTS; i++)
            {
                try
                {
                    return operation();

                }
                catch (ProtocolException protocolException)
                {
                    // Either a FaultException carrying serviceMessages or, when extraction fails,
                    // this same ProtocolException is thrown.
                    throw ExtractServiceMessageFault(protocolException, auditRecords);
                }
                catch (FaultException<Resource.Neps.Contract.serviceMessages> serviceMessageFaultException)
                {
                    // lastException is set to this exception only if some message has a retryable
                    // code, and the reference comparison below then decides. A fault with SYS00100
                    // among other codes is retried, while one with no detail or no listed code is
                    // thrown at once.
                    if (serviceMessageFaultException.Detail != null
                        && serviceMessageFaultException.Detail.serviceMessage != null)
                    {
                        foreach (var serviceMessage in serviceMessageFaultException.Detail.serviceMessage)
                        {
                            if (serviceMessage != null
                                && serviceMessage.code != null
                                && RETRYABLE_SERVICE_MESSAGE_CODES.Contains(serviceMessage.code))
                            {
                                lastException = serviceMessageFaultException;
                            }
                        }
                    }
                    if (lastException != serviceMessageFaultException)
                        throw serviceMessageFaultException;
                }
                catch (TimeoutException te)
                {
                    // Attempts follow one another with no delay between them.
                    lastException = te;
                }
                catch (CommunicationException ce)
                {
                    lastException = ce;
                }
            }

            // Reached only after five timeouts, communication errors or retryable service faults, so
            // lastException is never null here.
            throw lastException;
        }

        /// <summary>
        /// Reads the SOAP 1.2 fault out of the HTTP error response behind the ProtocolException,
        /// records it through the auditing inspector, and deserialises its detail as
        /// serviceMessages. Any exception along the way returns the original ProtocolException.
        /// </summary>
        private static Exception ExtractServiceMessageFault(ProtocolException ex, List<HIPS.P2P.Common.Model.ResourceAudit> auditRecords)
        {
            try
            {
                var webex = ex.InnerException as WebException;
                var stream = webex.Response.GetResponseStream();
                var xmlReader = XmlReader.Create(stream);

                // stream.Length sets the size limit for both the message and the fault, so a
                // stream with no known length throws and ends in the catch.
                Message message = Message.CreateMessage(xmlReader, (int)stream.Length, MessageVersion.Soap12);

                var auditor = new HIPS.P2P.Common.Resource.MessageAuditingInspector(auditRecords);
                // message is passed by ref, so later steps use whatever message the inspector
                // leaves.
                auditor.AfterReceiveReply(ref message, null);

                var fault = MessageFault.CreateFault(message, (int)stream.Length);

                var ser = new NepsObjectSerializer(typeof(Resource.Neps.Contract.serviceMessages), "serviceMessages", "http://healthdirect.org.au/neps/common/v1.0");

                var faultException = new FaultException<Resource.Neps.Contract.serviceMessages>(
                    fault.GetDetail<Resource.Neps.Contract.serviceMessages>(ser),
                    fault.Reason,
                    fault.Code,
                    message.Headers.Action);

                // The detail is already held by faultException, so closing the message loses
                // nothing.
                message.Close();

                return faultException;
            }
            catch (Exception)
            {
                return ex;
            }
        }
    }
}
