using System.Runtime.Serialization;
using System.Collections.Generic;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Defines the m SearchResult data tranfer object(DTP)
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    public class SearchResult
    {
        /// <summary>
        ///     Gets or sets a list of individual details based on the search criteria
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<ProviderIndividual> Individuals { get; set; }

        /// <summary>
        ///     Gets or sets a list of organisation details based on the search criteria
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<ProviderOrganisation> Organisations { get; set; }

        /// <summary>
        ///     Gets or sets a list of locations details based on the search criteria
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<ProviderLocation> Locations { get; set; }

        /// <summary>
        ///     Gets or sets a list of links details based on the search criteria
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<ProviderLink> Links { get; set; }


        /// <summary>
        /// Gets or sets a list of interaction records based on the search criteria.
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<InteractionRecord> InteractionRecords { get; set; }

        /// <summary>
        /// Gets or sets a list of document channel preferences based on the search criteria.
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<DocumentChannelPreference> DocumentChannelPreferences { get; set; }
    }
}
