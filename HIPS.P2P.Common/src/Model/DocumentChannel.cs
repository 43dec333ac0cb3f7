/*
 * Entity tying a document type to a set of channel types for a provider organisation, a provider
 * location or both; the two owner keys are nullable, so either link may be absent. ChannelTypes
 * starts as an empty list.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
   public class DocumentChannel : ModelBase
   {
      public DocumentChannel()
      {
         ChannelTypes = new List<ChannelType>();
      }

      public int DocumentChannelId { get; set; }
      public int? ProviderOrganisationId { get; set; }
      public int? ProviderLocationId { get; set; }
      public int DocumentTypeReferenceItemId { get; set; }
      public string DocumentChannelPreferenceIdentifier { get; set; }

      public virtual ICollection<ChannelType> ChannelTypes { get; set; }
      public virtual ReferenceItem DocumentType { get; set; }
      public virtual ProviderLocation ProviderLocation { get; set; }
      public virtual ProviderOrganisation ProviderOrganisation { get; set; }
   }
}
