/*
 * Base for classes that call a remote service through a WCF client proxy and audit each exchange.
 * The constructor seeds AuditRecords with one record for the user; assigning ClientProxy attaches
 * MessageAuditingBehaviour over that same list, so requests and replies land in AuditRecords. A
 * subclass should assign ClientProxy, then call SetClientCertificate, before the proxy's first
 * call, since WCF applies endpoint behaviours and credentials when the channel opens.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;

namespace HIPS.P2P.Common.Resource
{
   public abstract class ResourceAccessServiceBase<TClientProxy> : IAuditableResource where TClientProxy : ICommunicationObject, IDisposable
   {
      private TClientProxy clientProxyField;
      protected ResourceAccessServiceBase(UserBase userContext)
      {
         if(userContext == null)
         {
            throw new ArgumentNullException("userContext");
         }

         this.UserContext = userContext;
         // The seeded record is filled by the first SetRequest; later requests append records
         // carrying the same user.
         this.AuditRecords = new List<ResourceAudit>() { new ResourceAudit() };
         this.AuditRecords[0].SetUser(userContext);
      }

      public List<ResourceAudit> AuditRecords { get; private set; }

      protected UserBase UserContext { get; private set; }

      protected TClientProxy ClientProxy
      {
         get
         {
            return this.clientProxyField;
         }

         set
         {
            this.clientProxyField = value;
            if(value != null)
            {
               // Looked up by reflection, so a proxy type with no public Endpoint property, or one
               // not returning a ServiceEndpoint, is used without auditing.
               var property = this.clientProxyField.GetType().GetProperty("Endpoint");
               if(property != null)
               {
                  var endpoint = property.GetValue(this.clientProxyField) as ServiceEndpoint;
                  if(endpoint != null)
                  {
                     endpoint.EndpointBehaviors.Add(new MessageAuditingBehaviour(AuditRecords));
                  }
               }
            }
         }
      }

      public void Dispose()
      {
         if(ClientProxy != null)
         {
            ClientProxy.DisposeSafely();
            // Reset so a later Dispose finds no proxy and returns.
            ClientProxy = default(TClientProxy);
         }
      }

      protected void SetClientCertificate(string serialNumber)
      {
         // The certificate is looked up first, so a missing or duplicate serial number throws
         // ArgumentException even when no proxy is set.
         X509Certificate2 clientCert = CertificateUtility.GetCertificate(serialNumber);

         if(this.clientProxyField == null)
         {
            throw new InvalidOperationException("The client proxy field has not been set.");
         }

         var property = this.clientProxyField.GetType().GetProperty("ClientCredentials");
         if(property == null)
         {
            throw new InvalidOperationException("The client proxy does not support client credentials.");
         }

         var clientCredentials = property.GetValue(this.clientProxyField) as ClientCredentials;
         if(clientCredentials == null || clientCredentials.ClientCertificate == null)
         {
            throw new InvalidOperationException("The client credentials do not support client certificates.");
         }

         clientCredentials.ClientCertificate.Certificate = clientCert;
      }
   }
}
