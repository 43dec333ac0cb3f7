/*
 * Defines a kind of provider identifier, tied to one provider entity type, with URI and OID
 * qualifier strings. Area-of-interest, individual, link, location and organisation identifiers and
 * pending changes point back to it; among these the location and area-of-interest identifiers
 * shown hold the type id as a required int, so each of them has exactly one type.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class ProviderIdentifierType : ModelBase
    {
        /// <summary>
        /// All six collections start empty, so a new type can be used before any identifier refers
        /// to it.
        /// </summary>
        public ProviderIdentifierType()
        {
            AreaOfInterestProviderIdentifiers = new List<AreaOfInterestProviderIdentifier>();
            ProviderIndividualIdentifiers = new List<ProviderIndividualIdentifier>();
            ProviderLinkIdentifiers = new List<ProviderLinkIdentifier>();
            ProviderLocationIdentifiers = new List<ProviderLocationIdentifier>();
            ProviderOrganisationIdentifiers = new List<ProviderOrganisationIdentifier>();
            PendingChanges = new List<PendingChange>();
        }

        public int ProviderIdentifierTypeId { get; set; }
        /// <summary>
        /// Non-nullable, so every identifier type belongs to exactly one entity type.
        /// </summary>
        public int ProviderEntityTypeId { get; set; }
        /// <summary>
        /// Nullable id behind the IdentifierType navigation property below; the names differ, so
        /// match them by type and position, not by name.
        /// </summary>
        public int? IdentifierTypeReferenceItemId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Two separate qualifier strings are kept; this class does not combine either one with an
        /// identifier value.
        /// </summary>
        public string UriQualifier { get; set; }
        public string OidQualifier { get; set; }
        public virtual ICollection<AreaOfInterestProviderIdentifier> AreaOfInterestProviderIdentifiers { get; set; }
        public virtual ProviderEntityType ProviderEntityType { get; set; }
        public virtual ReferenceItem IdentifierType { get; set; }
        public virtual ICollection<ProviderIndividualIdentifier> ProviderIndividualIdentifiers { get; set; }
        public virtual ICollection<ProviderLinkIdentifier> ProviderLinkIdentifiers { get; set; }
        public virtual ICollection<ProviderLocationIdentifier> ProviderLocationIdentifiers { get; set; }
        public virtual ICollection<ProviderOrganisationIdentifier> ProviderOrganisationIdentifiers { get; set; }
        public virtual ICollection<PendingChange> PendingChanges { get; set; }
    }
}
