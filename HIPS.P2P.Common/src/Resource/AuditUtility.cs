/*
 * Fills ResourceAudit records from SOAP message text. SetRequest and SetResponse parse the XML and
 * read the WS-Addressing Action and MessageID, and a fault flag for responses, trying the SOAP 1.1
 * path before the SOAP 1.2 path through one shared namespace table. The list overload of
 * SetRequest keeps one record per request/response pair.
 */
using System.Linq;
using System.Xml;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;

namespace HIPS.P2P.Common.Resource
{
   public static class AuditUtility
   {
      private const string XPATH_SOAP_1_1_ACTION = "/s11:Envelope/s11:Header/wsa:Action";
      private const string XPATH_SOAP_1_2_ACTION = "/s12:Envelope/s12:Header/wsa:Action";
      private const string XPATH_SOAP_1_1_MESSAGE_ID = "/s11:Envelope/s11:Header/wsa:MessageID";
      private const string XPATH_SOAP_1_2_MESSAGE_ID = "/s12:Envelope/s12:Header/wsa:MessageID";
      private const string XPATH_SOAP_1_1_FAULT = "/s11:Envelope/s11:Body/s11:Fault";
      private const string XPATH_SOAP_1_2_FAULT = "/s12:Envelope/s12:Body/s12:Fault";
      /// <summary>
      /// Built on the first read of SoapNamespaces and then reused by every XPath query in this
      /// class.
      /// </summary>
      private static XmlNamespaceManager namespacesField;

      private static XmlNamespaceManager SoapNamespaces
      {
         get
         {
            if(namespacesField == null)
            {
               namespacesField = new XmlNamespaceManager(new NameTable());
               namespacesField.AddNamespace("s12", "http://www.w3.org/2003/05/soap-envelope");
               namespacesField.AddNamespace("s11", "http://schemas.xmlsoap.org/soap/envelope/");
               namespacesField.AddNamespace("wsa", "http://www.w3.org/2005/08/addressing");
            }
            return namespacesField;
         }
      }

      /// <summary>
      /// Copies only the name from GetName and the accessing HPIO.
      /// </summary>
      public static void SetUser(this ResourceAudit auditRecord, UserBase user)
      {
         auditRecord.UserName = user.GetName();
         auditRecord.AccessingHpio = user.AccessingHpio;
      }

      /// <summary>
      /// Last throws InvalidOperationException on an empty list, so the list must already hold a
      /// record, as the ResourceAccessServiceBase constructor ensures by seeding one.
      /// </summary>
      public static void SetRequest(this System.Collections.Generic.List<ResourceAudit> auditRecords, string request)
      {
         var auditRecord = auditRecords.Last();
         // Example: the first request fills the seeded record; a second request finds Request set,
         // so a new record copying the user name and HPIO is appended and filled instead.
         if(auditRecord.Request != null)
         {
            var newAuditRecord = new ResourceAudit();
            newAuditRecord.UserName = auditRecord.UserName;
            newAuditRecord.AccessingHpio = auditRecord.AccessingHpio;
            auditRecords.Add(newAuditRecord);
            auditRecord = newAuditRecord;
         }
         auditRecord.SetRequest(request);
      }

      public static void SetRequest(this ResourceAudit auditRecord, string request)
      {
         var requestDoc = new XmlDocument();
         // With no resolver, the parser does not load external DTDs or entities named in the
         // message.
         requestDoc.XmlResolver = null;
         // Non-XML text makes LoadXml throw before any field is assigned, so the record stays
         // unchanged.
         requestDoc.LoadXml(request);
         var action = requestDoc.GetXPathText(XPATH_SOAP_1_1_ACTION, XPATH_SOAP_1_2_ACTION);
         var messageId = requestDoc.GetXPathText(XPATH_SOAP_1_1_MESSAGE_ID, XPATH_SOAP_1_2_MESSAGE_ID);

         auditRecord.Request = request;
         auditRecord.RequestAction = action;
         auditRecord.RequestMessageId = messageId;
      }

      public static void SetResponse(this ResourceAudit auditRecord, string response)
      {
         var responseDoc = new XmlDocument();
         responseDoc.XmlResolver = null;
         responseDoc.LoadXml(response);
         var action = responseDoc.GetXPathText(XPATH_SOAP_1_1_ACTION, XPATH_SOAP_1_2_ACTION);
         var messageId = responseDoc.GetXPathText(XPATH_SOAP_1_1_MESSAGE_ID, XPATH_SOAP_1_2_MESSAGE_ID);
         // True when the body holds a Fault in either SOAP version.
         var fault = responseDoc.DoesXPathExist(XPATH_SOAP_1_1_FAULT, XPATH_SOAP_1_2_FAULT);

         auditRecord.Response = response;
         auditRecord.ResponseAction = action;
         auditRecord.ResponseMessageId = messageId;
         auditRecord.IsResponseFault = fault;
      }

      /// <summary>
      /// Returns the InnerText of the first path that matches, in the order given, or null if none
      /// does.
      /// </summary>
      private static string GetXPathText(this XmlDocument xmlDoc, params string[] xpaths)
      {
         foreach(var xpath in xpaths)
         {
            var xmlNode = xmlDoc.SelectSingleNode(xpath, SoapNamespaces);
            if(xmlNode != null)
            {
               return xmlNode.InnerText;
            }
         }
         return null;
      }

      private static bool DoesXPathExist(this XmlDocument xmlDoc, params string[] xpaths)
      {
         foreach(var path in xpaths)
         {
            if(xmlDoc.SelectSingleNode(path, SoapNamespaces) != null)
            {
               return true;
            }
         }
         return false;
      }
   }
}
