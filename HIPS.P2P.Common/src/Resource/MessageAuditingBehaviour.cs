/*
 * WCF endpoint behaviour that adds a MessageAuditingInspector to client runtimes; the other three
 * behaviour hooks do nothing, so service-side dispatch, binding parameters and validation are
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Common.Resource
{
   internal class MessageAuditingBehaviour : Attribute, IEndpointBehavior
   {
      private readonly List<ResourceAudit> auditRecords;

      public MessageAuditingBehaviour(List<ResourceAudit> auditRecords)
      {
         this.auditRecords = auditRecords;
      }

      public void AddBindingParameters(ServiceEndpoint serviceEndpoint, BindingParameterCollection bindingParameters)
      {
      }

      public void ApplyClientBehavior(ServiceEndpoint serviceEndpoint, ClientRuntime clientRuntime)
      {
         // The inspector receives this behaviour's own list reference, so records it writes show
         // up in the list the caller passed in.
         clientRuntime.MessageInspectors.Add(new MessageAuditingInspector(auditRecords));
      }

      public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
      {
      }

      public void Validate(ServiceEndpoint endpoint)
      {
      }
   }
}
