/*
 * Pairs an organisation with an individual to name who a message is addressed to.
 */
namespace HIPS.P2P.Common.Model
{
    public class MessageAddressee
    {
        public ProviderOrganisationIdentity Organisation { get; set; }
        public ProviderIndividualIdentity Individual { get; set; }
    }
}
