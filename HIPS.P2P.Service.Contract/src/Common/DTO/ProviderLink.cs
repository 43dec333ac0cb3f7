using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.P2P.Service.Contract.Common.DTO;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Data transfer object providing a link to another provider
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(PersistedDTOBase))]
    public class ProviderLink : PersistedDTOBase
    {
        /// <summary>
        /// Initializes a new instance of the ProviderLink class.
        /// </summary>
        public ProviderLink()
        {
            // The list starts empty rather than null, so callers can add identifiers straight
            // away. A message that leaves the member out still gets an empty list, because
            // IsRequired is false and the serializer does not run constructors, but a message that
            // carries an explicit nil sets it back to null.
            LinkIdentifiers = new List<ProviderLinkIdentifier>();
        }

        /// <summary>
        /// Gets or sets the identifiers of this provider link
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<ProviderLinkIdentifier> LinkIdentifiers { get; set; }

        /// <summary>
        /// Gets or sets the location id of this provider link
        /// </summary>
        [DataMember(IsRequired = false)]
        public string LocationId { get; set; }

        /// <summary>
        /// Gets or sets the individual of this provider link
        /// </summary>
        [DataMember(IsRequired = false)]
        public string IndividualId { get; set; }
    }
}
