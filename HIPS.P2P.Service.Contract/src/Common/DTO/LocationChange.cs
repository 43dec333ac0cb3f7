/*
 * Carries one change to a provider location as a data contract. It ties LocationId to its
 * OrganisationId and tags the change with ChangeId and ChangeType. The constructor starts
 * Identifiers, Classifications and Contacts as empty lists, while Channels and Addresses start as
 * null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class LocationChange : PersistedDTOBase
    {
        
        /// <summary>
        /// These defaults exist only for instances built in code. DataContractSerializer skips
        /// constructors, so received objects keep null for any list the message left out.
        /// </summary>
        public LocationChange()
        {
            this.Identifiers = new List<ProviderLocationIdentifier>();
            this.Classifications = new List<LocationClassification>();
            this.Contacts = new List<ElectronicContact>();
        }

        /// <summary>
        /// ChangeId, ChangeType, OrganisationId, LocationId and Name are required, so
        /// deserialization fails when any of them is missing.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ChangeId { get; set; }

        [DataMember(IsRequired = true)]
        public ChangeType ChangeType { get; set; }

        [DataMember(IsRequired = true)]
        public string OrganisationId { get; set; }

        [DataMember(IsRequired = true)]
        public string LocationId { get; set; }

        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        [DataMember(IsRequired = false)]
        public string Description { get; set; }

        [DataMember(IsRequired = false)]
        public List<DocumentChannelPreference> Channels { get; set; }

        [DataMember(IsRequired = false)]
        public List<ProviderLocationIdentifier> Identifiers { get; set; }

        [DataMember(IsRequired = false)]
        public List<LocationClassification> Classifications { get; set; }

        [DataMember(IsRequired = false)]
        public List<Address> Addresses { get; set; }

        [DataMember(IsRequired = false)]
        public List<ElectronicContact> Contacts { get; set; }


    }
}
