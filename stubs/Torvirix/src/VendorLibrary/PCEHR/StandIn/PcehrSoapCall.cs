// Stand-in for the Torvirix vendor library (PCEHR): writes the SOAP request and response (or
// fault) envelopes of a PCEHR call into the client's SoapMessages. The request carries the
// WS-Addressing action and destination and the PCEHR header, and is signed (XML signature over the
// body) with the client's signing certificate when that certificate has its private key.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using Torvirix.VendorLibrary.Common;

namespace Torvirix.VendorLibrary.PCEHR.StandIn
{
    /// <summary>
    /// Records the SOAP messages of one PCEHR client's calls.
    /// </summary>
    internal class PcehrSoapCall
    {
        /// <summary>The SOAP 1.1 envelope namespace.</summary>
        internal const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private const string AddressingNamespace = "http://www.w3.org/2005/08/addressing";

        private readonly Uri endpoint;

        private readonly X509Certificate2 signingCertificate;

        internal PcehrSoapCall(Uri endpoint, X509Certificate2 signingCertificate)
        {
            this.endpoint = endpoint;
            this.signingCertificate = signingCertificate;
            Messages = new SoapMessages();
        }

        /// <summary>The certificate that signs the requests; null when none was given.</summary>
        internal X509Certificate2 SigningCertificate
        {
            get { return signingCertificate; }
        }

        /// <summary>The messages of the last call.</summary>
        internal SoapMessages Messages { get; private set; }

        /// <summary>
        /// Runs a call: records the request, runs the service, records its answer, and turns a
        /// rejected request into a SOAP fault (FaultException of StandardErrorType).
        /// </summary>
        internal T Run<T>(string action, CommonPcehrHeader header, XmlElement requestBody, Func<T> service, Func<T, XmlElement> responseBody)
        {
            Messages.SoapRequest = Envelope(action, header, requestBody);
            Messages.SoapResponse = null;
            T response;
            try
            {
                response = service();
            }
            catch (PcehrFault fault)
            {
                StandardErrorType detail = new StandardErrorType { errorCode = fault.Code, message = fault.Message };
                Messages.SoapResponse = FaultEnvelope(action, detail);
                throw new FaultException<StandardErrorType>(detail, new FaultReason(fault.Message), new FaultCode("Client"));
            }
            Messages.SoapResponse = Envelope(action + "Response", null, responseBody(response));
            return response;
        }

        /// <summary>The element an object serialises to, named by its XML root (or type) name.</summary>
        internal static XmlElement ToElement(object value, string name = null)
        {
            if (value == null)
            {
                return null;
            }
            if (name == null)
            {
                XmlRootAttribute root = (XmlRootAttribute)Attribute.GetCustomAttribute(value.GetType(), typeof(XmlRootAttribute));
                name = root != null && !string.IsNullOrEmpty(root.ElementName) ? root.ElementName : value.GetType().Name;
            }
            return value.SerializeToXml(name).DocumentElement;
        }

        /// <summary>An element of the given name that holds the given elements.</summary>
        internal static XmlElement Wrap(string name, string namespaceUri, params XmlElement[] parts)
        {
            XmlDocument document = new XmlDocument();
            XmlElement wrapper = document.CreateElement(name, namespaceUri);
            foreach (XmlElement part in parts)
            {
                if (part != null)
                {
                    wrapper.AppendChild(document.ImportNode(part, true));
                }
            }
            return wrapper;
        }

        private string Envelope(string action, CommonPcehrHeader header, XmlElement body)
        {
            XmlDocument document = new XmlDocument { PreserveWhitespace = false };
            XmlElement envelope = (XmlElement)document.AppendChild(document.CreateElement("s", "Envelope", SoapNamespace));
            XmlElement soapHeader = (XmlElement)envelope.AppendChild(document.CreateElement("s", "Header", SoapNamespace));
            soapHeader.AppendChild(document.CreateElement("a", "Action", AddressingNamespace)).InnerText = action;
            if (header != null)
            {
                if (endpoint != null)
                {
                    soapHeader.AppendChild(document.CreateElement("a", "To", AddressingNamespace)).InnerText = endpoint.ToString();
                }
                soapHeader.AppendChild(document.ImportNode(ToElement(header), true));
            }
            XmlElement soapBody = (XmlElement)envelope.AppendChild(document.CreateElement("s", "Body", SoapNamespace));
            soapBody.SetAttribute("Id", "body");
            if (body != null)
            {
                soapBody.AppendChild(document.ImportNode(body, true));
            }

            if (header != null && signingCertificate != null && signingCertificate.HasPrivateKey)
            {
                SignedXml signed = new SignedXml(document) { SigningKey = signingCertificate.GetRSAPrivateKey() };
                signed.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
                Reference reference = new Reference("#body");
                reference.AddTransform(new XmlDsigExcC14NTransform());
                signed.AddReference(reference);
                KeyInfo keyInfo = new KeyInfo();
                keyInfo.AddClause(new KeyInfoX509Data(signingCertificate));
                signed.KeyInfo = keyInfo;
                signed.ComputeSignature();
                soapHeader.AppendChild(document.ImportNode(signed.GetXml(), true));
            }
            return ToText(document);
        }

        private string FaultEnvelope(string action, StandardErrorType detail)
        {
            XmlDocument document = new XmlDocument();
            XmlElement envelope = (XmlElement)document.AppendChild(document.CreateElement("s", "Envelope", SoapNamespace));
            XmlElement soapHeader = (XmlElement)envelope.AppendChild(document.CreateElement("s", "Header", SoapNamespace));
            soapHeader.AppendChild(document.CreateElement("a", "Action", AddressingNamespace)).InnerText = action + "Fault";
            XmlElement fault = (XmlElement)envelope.AppendChild(document.CreateElement("s", "Body", SoapNamespace))
                .AppendChild(document.CreateElement("s", "Fault", SoapNamespace));
            fault.AppendChild(document.CreateElement("faultcode")).InnerText = "s:Client";
            fault.AppendChild(document.CreateElement("faultstring")).InnerText = detail.message;
            fault.AppendChild(document.CreateElement("detail")).AppendChild(document.ImportNode(ToElement(detail), true));
            return ToText(document);
        }

        private static string ToText(XmlDocument document)
        {
            using (StringWriter text = new StringWriter())
            {
                using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = false }))
                {
                    document.Save(writer);
                }
                return text.ToString();
            }
        }
    }
}
