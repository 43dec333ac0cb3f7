using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// A domain entity that represents a link that is serialized and transported over a MEP fro maintenance
    /// to a HIPS provider.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class LinkChange : PersistedDTOBase
    {
        /// <summary>
        /// The constructor fills Identifiers and Addresses only when code creates the object
        /// directly. DataContractSerializer does not run constructors, so a received LinkChange
        /// whose lists were omitted has them null.
        /// </summary>
        public LinkChange()
        {
            this.Identifiers = new List<ProviderLinkIdentifier>();
            this.Addresses = new List<Address>();
        }

        [DataMember(IsRequired = true)]
        public int ChangeId { get; set; }

        /// <summary>
        /// ChangeId, ChangeType, LocationId and IndividualId are required. Deserialization fails if
        /// any element is missing, but an element sent as nil still yields a null string.
        /// </summary>
        [DataMember(IsRequired = true)]
        public ChangeType ChangeType { get; set; }

        [DataMember(IsRequired = true)]
        public string LocationId { get; set; }

        [DataMember(IsRequired = true)]
        public string IndividualId { get; set; }

        [DataMember(IsRequired = false)]
        public List<ProviderLinkIdentifier> Identifiers { get; set; }

        [DataMember(IsRequired = false)]
        public List<Address> Addresses { get; set; }
    }

}
