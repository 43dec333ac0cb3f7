/*
 * Bundles one identifier record, one HPIO record and a name string that together identify an
 * organisation, none of them required.
 */
namespace HIPS.P2P.Common.Model
{
    public partial class ProviderOrganisationIdentity
    {
        public ProviderOrganisationIdentifier Identifier { get; set; }
        public ProviderOrganisationHpio Hpio { get; set; }
        public string OrganisationName { get; set; }
    }
}
