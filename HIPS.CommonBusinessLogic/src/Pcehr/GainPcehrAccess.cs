using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using HIPS.CommAccess.PcehrDataAccess;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.Configuration;
using HIPS.CommonSchemas.Exceptions;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.PCEHR;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    /// <summary>
    /// This class is used to gain access to the PCEHR
    /// </summary>
    public partial class GainPcehrAccess
    {
        /// <summary>
        /// Gains the access.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier.</param>
        /// <param name="user">The user.</param>
        /// <returns>
        /// HipsResponse - Response indicator
        /// </returns>
        public GainPcehrAccessResponse GainAccessEmergency(PatientIdentifierBase patientIdentifier, UserDetails user)
        {
            // Emergency access never sends an access code. Only GainAccessWithCode passes one, and
            // its audit is the only one that gets redacted.
            return GainAccess(patientIdentifier, user, true, false, null);
        }

        /// <summary>
        /// Gains the access with code.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier.</param>
        /// <param name="accessCode">The access code.</param>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        public GainPcehrAccessResponse GainAccessWithCode(PatientIdentifierBase patientIdentifier, string accessCode, UserDetails user)
        {
            return GainAccess(patientIdentifier, user, false, true, accessCode);
        }

        /// <summary>
        /// Gains the access with out code.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier.</param>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        public GainPcehrAccessResponse GainAccessWithOutCode(PatientIdentifierBase patientIdentifier, UserDetails user)
        {
            return GainAccess(patientIdentifier, user, false, false, null);
        }

        /// <summary>
        /// Inserts the access audit.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="hospital">The hospital.</param>
        /// <param name="patientMaster">The patient master.</param>
        /// <param name="gainAccessClient">The gain access client.</param>
        /// <param name="auditOperationName">Name of the audit operation.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        private static bool InsertAccessAudit(UserDetails user, Hospital hospital, PatientMaster patientMaster,
            GainPCEHRAccessClient gainAccessClient, string auditOperationName, HipsResponse response)
        {
            // Redaction applies only to the with-code operation and only when a request was
            // captured. Other audits store the SOAP request exactly as it was sent.
            if (auditOperationName == AuditOperationNames.GainAccessWithCode && !String.IsNullOrEmpty(gainAccessClient.SoapMessages.SoapRequest))
            {
                // Redact the authorised access code from the Soap Request messages.
                XmlDocument soapMessageXml = new XmlDocument();
                // A null resolver stops the loaded request from fetching external DTDs or entities
                // while it is parsed.
                soapMessageXml.XmlResolver = null;
                soapMessageXml.Load(new StringReader(gainAccessClient.SoapMessages.SoapRequest));
                
                XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
                namespaceManager.AddNamespace("s", XmlStringMap.SoapEnvelopeNamespace);
                namespaceManager.AddNamespace("p", XmlStringMap.PcehrProfileNamespace);                
                // This assumes the access code element is present. If the XPath matches nothing,
                // SelectSingleNode returns null and the audit throws before anything is stored.
                soapMessageXml.SelectSingleNode(XmlStringMap.AccessCodeXPath, namespaceManager).InnerText =  XmlStringMap.AccessCodeRedacted;
                var stringWriter = new StringWriter();
                soapMessageXml.Save(stringWriter);
                // The redacted text replaces the client's stored request, so every later reader of
                // SoapMessages sees the redacted version, not only this audit.
                gainAccessClient.SoapMessages.SoapRequest = stringWriter.ToString();
            }
            return Helpers.InsertAudit(patientMaster, user, hospital, auditOperationName, response,
                                       gainAccessClient.SoapMessages);
        }

        private bool ValidateServiceCertificate(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return DocumentHelper.ValidateServiceCertificate(sender, certificate, chain, sslPolicyErrors);
        }
    }
}
