/*
 * Gathers the individuals, organisations, links, locations, document channel preferences and
 * interaction records returned by one search.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class SearchResult
    {
        /// <summary>
        /// All six lists start empty, so a search with no hits returns empty lists, not nulls; the
        /// public setters can still replace them.
        /// </summary>
        public SearchResult()
        {
            Individuals = new List<ProviderIndividual>();
            Organisations = new List<ProviderOrganisation>();
            Links = new List<ProviderLink>();
            Locations = new List<ProviderLocation>();
            DocumentChannelPreferences = new List<DocumentChannel>();
            InteractionRecords = new List<InteractionRecord>();
        }

        public List<ProviderIndividual> Individuals { get; set; }
        public List<ProviderOrganisation> Organisations { get; set; }
        public List<ProviderLink> Links { get; set; }
        public List<ProviderLocation> Locations { get; set; }
        public List<DocumentChannel> DocumentChannelPreferences { get; set; }
        public List<InteractionRecord> InteractionRecords { get; set; }
    }
}
