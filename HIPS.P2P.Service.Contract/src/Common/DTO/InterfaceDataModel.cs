/*
 * Declares serialisable records describing an organisation change with its identifiers, names and
 * channel preferences, plus a generic name and value pair. None of these types carry validation
 * attributes, so the IsRequired flags are the only constraint, and the data contract serialiser
 * enforces them when a message is read rather than the validation library.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    [DataContract(Namespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.COMMON_V1)]
    [KnownType(typeof(PersistedDTOBase))]
    public class OrganisationChange : PersistedDTOBase
    {

        /// <summary>
        /// ChangeId, ChangeType, OrganisationId and Identifiers must be present in incoming XML;
        /// the names, channels, legal name and description may be absent.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ChangeId { get; set; }

        [DataMember(IsRequired = true)]
        public ChangeType ChangeType { get; set; }

        [DataMember(IsRequired = true)]
        public String OrganisationId { get; set; }

        [DataMember(IsRequired = true)]
        public List<ProviderOrganisationIdentifier> Identifiers { get; set; }

        [DataMember(IsRequired = false)]
        public List<OrganisationName> Names { get; set; }

        [DataMember(IsRequired = false)]
        public List<DocumentChannelPreference> Channels { get; set; }

        [DataMember(IsRequired = false)]
        public String LegalName { get; set; }

        [DataMember(IsRequired = false)]
        public String Description { get; set; }
    }

    [DataContract(Namespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.COMMON_V1)]
    public class ProprietaryValue
    {
        [DataMember(IsRequired = false)]
        public String Name { get; set; }

        [DataMember(IsRequired = false)]
        public String Value { get; set; }
    }

    /// <summary>
    /// Links a document type, given by URI, OID, code and display name, to the channel types used
    /// for it; the preference, organisation and location identifiers are all optional.
    /// </summary>
    [DataContract(Namespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.COMMON_V1)]
    [KnownType(typeof(PersistedDTOBase))]
    public class DocumentChannelPreference : PersistedDTOBase
    {
        [DataMember(IsRequired = false)]
        public string DocumentChannelPreferenceId { get; set; }

        [DataMember(IsRequired = false)]
        public string OrganisationId { get; set; }

        [DataMember(IsRequired = false)]
        public string LocationId { get; set; }

        [DataMember(IsRequired = true)]
        public string DocumentTypeUri { get; set; }

        [DataMember(IsRequired = true)]
        public string DocumentTypeOid { get; set; }

        [DataMember(IsRequired = true)]
        public string DocumentTypeCode { get; set; }

        [DataMember(IsRequired = true)]
        public string DocumentTypeDisplayName { get; set; }

        [DataMember(IsRequired = true)]
        public List<ChannelType> ChannelTypes { get; set; }
    }
}
