/*
 * Models one coded value inside a reference set, with its code, optional sub-code, URI, names,
 * status and description. Many other records point at a reference item for a type, purpose or
 * similar role, and the inverse collections below list those referrers by element type. Several
 * element types refer to it in more than one role, which is why some collections come in numbered
 * groups of the same type. The constructor starts most collections empty.
 */
namespace HIPS.P2P.Common.Model
{
    using System;
    using System.Collections.Generic;
    
    public partial class ReferenceItem : ModelBase
    {
        /// <summary>
        /// Most collections start as empty lists, but the two AreaOfInterestGeographicalArea
        /// collections are not assigned here. They stay null until something sets them, so code
        /// using them must allow for null.
        /// </summary>
        public ReferenceItem()
        {
            this.AreaOfInterestServices = new List<AreaOfInterestService>();
            this.ChannelCarriers = new List<ChannelCarrier>();
            this.ChannelCarrierProprietaryValues = new List<ChannelCarrierProprietaryValue>();
            this.ChannelTypes = new List<ChannelType>();
            // ChannelTypes and ChannelTypes1 are separate collections of the same type; code has
            // to pick one by name.
            this.ChannelTypes1 = new List<ChannelType>();
            this.DocumentChannels = new List<DocumentChannel>();
            this.ProprietaryValues = new List<ProprietaryValue>();
            this.ProviderIdentifierTypes = new List<ProviderIdentifierType>();
            // ProviderIndividual points at a reference item through its Sex property, so this
            // lists individuals whose sex is this item.
            this.ProviderIndividuals = new List<ProviderIndividual>();
            this.ProviderIndividualContacts = new List<ProviderIndividualContact>();
            // ProviderIndividualContact refers to a reference item in two roles, ContactType and
            // ContactPurpose, which fits the two contact collections here. The names alone do not
            // say which collection is which.
            this.ProviderIndividualContacts1 = new List<ProviderIndividualContact>();
            // ProviderIndividualAlias refers here through KnownAsType, and the collection keeps
            // the name ProviderIndividualNames, as on ProviderIndividual.
            this.ProviderIndividualNames = new List<ProviderIndividualAlias>();
            this.ProviderLocationAddresses = new List<ProviderLocationAddress>();
            // ProviderLocationAddresses through ProviderLocationAddresses7 are eight separate
            // collections of one type; each must be used by its own name.
            this.ProviderLocationAddresses1 = new List<ProviderLocationAddress>();
            this.ProviderLocationAddresses2 = new List<ProviderLocationAddress>();
            this.ProviderLocationAddresses3 = new List<ProviderLocationAddress>();
            this.ProviderLocationAddresses4 = new List<ProviderLocationAddress>();
            this.ProviderLocationAddresses5 = new List<ProviderLocationAddress>();
            this.ProviderLocationAddresses6 = new List<ProviderLocationAddress>();
            this.ProviderLocationAddresses7 = new List<ProviderLocationAddress>();
            this.ProviderLocationClassifications = new List<ProviderLocationClassification>();
            this.ProviderLocationContacts = new List<ProviderLocationContact>();
            this.ProviderLocationContacts1 = new List<ProviderLocationContact>();
            this.ProviderOccupations = new List<ProviderOccupation>();
            // ProviderOrganisationName refers here through its KnownAsType property.
            this.ProviderOrganisationNames = new List<ProviderOrganisationName>();
        }
    
        public int ReferenceItemId { get; set; }
        /// <summary>
        /// A null set id means the item belongs to no ReferenceSet.
        /// </summary>
        public Nullable<int> ReferenceSetId { get; set; }
        /// <summary>
        /// Code and SubCode are both plain strings, and this class does not require either one to
        /// be present or unique.
        /// </summary>
        public string Code { get; set; }
        public string SubCode { get; set; }
        public string Uri { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Status is free text here; no allowed values are enforced.
        /// </summary>
        public string Status { get; set; }
        public string Description { get; set; }
    
        public virtual ICollection<AreaOfInterestGeographicalArea> AreaOfInterestGeographicalAreas { get; set; }
        public virtual ICollection<AreaOfInterestGeographicalArea> AreaOfInterestGeographicalAreas1 { get; set; }
        public virtual ICollection<AreaOfInterestService> AreaOfInterestServices { get; set; }
        public virtual ICollection<ChannelCarrier> ChannelCarriers { get; set; }
        public virtual ICollection<ChannelCarrierProprietaryValue> ChannelCarrierProprietaryValues { get; set; }
        public virtual ICollection<ChannelType> ChannelTypes { get; set; }
        public virtual ICollection<ChannelType> ChannelTypes1 { get; set; }
        public virtual ICollection<DocumentChannel> DocumentChannels { get; set; }
        public virtual ICollection<ProprietaryValue> ProprietaryValues { get; set; }
        public virtual ICollection<ProviderIdentifierType> ProviderIdentifierTypes { get; set; }
        public virtual ICollection<ProviderIndividual> ProviderIndividuals { get; set; }
        public virtual ICollection<ProviderIndividualContact> ProviderIndividualContacts { get; set; }
        public virtual ICollection<ProviderIndividualContact> ProviderIndividualContacts1 { get; set; }
        public virtual ICollection<ProviderIndividualAlias> ProviderIndividualNames { get; set; }
        public virtual ICollection<ProviderLocationAddress> ProviderLocationAddresses { get; set; }
        public virtual ICollection<ProviderLocationAddress> ProviderLocationAddresses1 { get; set; }
        public virtual ICollection<ProviderLocationAddress> ProviderLocationAddresses2 { get; set; }
        public virtual ICollection<ProviderLocationAddress> ProviderLocationAddresses3 { get; set; }
        public virtual ICollection<ProviderLocationAddress> ProviderLocationAddresses4 { get; set; }
        public virtual ICollection<ProviderLocationAddress> ProviderLocationAddresses5 { get; set; }
        public virtual ICollection<ProviderLocationAddress> ProviderLocationAddresses6 { get; set; }
        public virtual ICollection<ProviderLocationAddress> ProviderLocationAddresses7 { get; set; }
        public virtual ICollection<ProviderLocationClassification> ProviderLocationClassifications { get; set; }

        public virtual ICollection<ProviderLocationContact> ProviderLocationContacts { get; set; }
        public virtual ICollection<ProviderLocationContact> ProviderLocationContacts1 { get; set; }
        public virtual ICollection<ProviderOccupation> ProviderOccupations { get; set; }
        public virtual ICollection<ProviderOrganisationName> ProviderOrganisationNames { get; set; }
        public virtual ReferenceSet ReferenceSet { get; set; }
    }
}
