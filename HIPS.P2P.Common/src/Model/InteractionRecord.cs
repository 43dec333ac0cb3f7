/*
 * Entity recording how a provider organisation is reached for one service interface and payload
 * scheme: the endpoint URI, a certificate held as a string and the linked Delegate. It owns sealed
 * messages through SealedMessages, which starts empty, and each int key backs the navigation
 * property of the same name.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
   public class InteractionRecord : ModelBase
   {
      public InteractionRecord()
      {
         SealedMessages = new List<SealedMessage>();
      }

      public int InteractionRecordId { get; set; }
      public int ProviderOrganisationId { get; set; }
      public int DelegateId { get; set; }
      public int PayloadSchemeId { get; set; }
      public int ServiceInterfaceId { get; set; }
      public string ServiceEndpointUri { get; set; }
      public string Certificate { get; set; }

      public virtual Delegate Delegate { get; set; }
      public virtual PayloadScheme PayloadScheme { get; set; }
      public virtual ProviderOrganisation ProviderOrganisation { get; set; }
      public virtual ServiceInterface ServiceInterface { get; set; }
      public virtual ICollection<SealedMessage> SealedMessages { get; set; }
   }
}
