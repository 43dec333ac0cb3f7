// Stand-in for the NEPS national provider directory: the nepsCredentials header and the serviceMessages it answers with.
using System;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using HIPS.P2P.Resource.Neps.Contract;

namespace Neps
{
    /// <summary>
    /// Reads the caller's nepsCredentials header and builds service messages and faults. Codes:
    /// SEC00100 missing credentials, BUS00100 invalid request, BUS00400 not found.
    /// </summary>
    public static class NepsMessages
    {
        /// <summary>
        /// The UserId and HPIO of the request's nepsCredentials header. The header is read as XML
        /// by the local names of its children, so it is understood whichever serializer wrote it:
        /// Mono's WCF client writes this header in data contract form, as the type's private fields
        /// (userIdField, hPIOField) in the namespace
        /// http://schemas.datacontract.org/2004/07/HIPS.P2P.Resource.Neps.Contract.Lookup, not as
        /// the UserId and HPIO elements the XmlSerializer form has. A request without a UserId or
        /// HPIO is refused with a SEC00100 fault.
        /// </summary>
        public static string[] Credentials()
        {
            var headers = OperationContext.Current.IncomingMessageHeaders;
            var index = headers.FindHeader("nepsCredentials", DirectoryData.CommonNamespace);
            string userId = null, hpio = null;
            if (index >= 0)
            {
                using (var reader = headers.GetReaderAtHeader(index))
                {
                    var header = XElement.Load(reader);
                    userId = Child(header, "UserId");
                    hpio = Child(header, "HPIO");
                }
            }
            var action = headers.Action ?? string.Empty;
            Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1} by {2} for HPI-O {3}", DateTime.Now, action.Substring(action.LastIndexOf('/') + 1), userId, hpio);
            if (string.IsNullOrWhiteSpace(userId) || string.IsNullOrWhiteSpace(hpio))
            {
                throw Fault("SEC00100", "The nepsCredentials header must give the UserId and the HPIO of the caller.");
            }
            return new[] { userId, hpio };
        }

        /// <summary>
        /// The text of the child named so, or of its data contract field form (name + "Field", any case).
        /// </summary>
        private static string Child(XElement header, string name)
        {
            return header.Elements()
                .Where(e => string.Equals(e.Name.LocalName, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(e.Name.LocalName, name + "Field", StringComparison.OrdinalIgnoreCase))
                .Select(e => e.Value)
                .FirstOrDefault();
        }

        public static serviceMessages Messages(SeverityType severity, string code, string reason)
        {
            return new serviceMessages
            {
                highestSeverity = severity,
                serviceMessage = new[] { new ServiceMessageType { code = code, severity = severity, reason = reason } }
            };
        }

        public static FaultException<serviceMessages> Fault(string code, string reason)
        {
            return new FaultException<serviceMessages>(Messages(SeverityType.Error, code, reason), new FaultReason(reason), new FaultCode("Sender"));
        }
    }
}
