/*
 * Forwards HPI-I identifier and demographic searches, batch submit and retrieve, and the listing,
 * adding or editing, identifier replacing and deactivating of local providers to the
 * IHpiiServiceV2 endpoint. Each call takes one request object and returns one response. Beyond the
 * channel that ClientBase opens for the named endpoint, the proxy holds no state, so the calls may
 * be made in any order.
 */
using System.ServiceModel;
using HIPS.ServiceContracts.Hpii;
using HIPS.ServiceContracts.Hpii.Message;

namespace HIPS.Client.Proxy
{
    /// <summary>
    /// Thin proxy over the HIPS HPI-I service contract (version 2); each call goes straight through
    /// the WCF channel and faults reach the caller.
    /// </summary>
    public class HpiiV2Proxy : ClientBase<IHpiiServiceV2>
    {
        /// <summary>
        /// The channel is not built here. ClientBase creates it from the named configured endpoint
        /// on the first use of Channel or on Open.
        /// </summary>
        public HpiiV2Proxy(string endpointName) : base(endpointName)
        {
        }

        public HpiiBatchRetrieveResponse HpiiBatchRetrieve(HpiiBatchRetrieveRequest request)
        {
            return Channel.HpiiBatchRetrieve(request);
        }

        public HpiiBatchSubmitResponse HpiiBatchSubmit(HpiiBatchSubmitRequest request)
        {
            return Channel.HpiiBatchSubmit(request);
        }

        public HpiiDemographicSearchResponse HpiiDemographicSearch(HpiiDemographicSearchRequest request)
        {
            return Channel.HpiiDemographicSearch(request);
        }

        public HpiiIdentifierSearchResponse HpiiIdentifierSearch(HpiiIdentifierSearchRequest request)
        {
            return Channel.HpiiIdentifierSearch(request);
        }

        public ListLocalProviderResponse ListLocalProviders(ListLocalProviderRequest request)
        {
            return Channel.ListLocalProviders(request);
        }

        public AddEditLocalProviderResponse AddEditLocalProvider(AddEditLocalProviderRequest request)
        {
            return Channel.AddEditLocalProvider(request);
        }

        public AddReplaceLocalProviderIdentifierResponse AddReplaceLocalProviderIdentifier(AddReplaceLocalProviderIdentifierRequest request)
        {
            return Channel.AddReplaceLocalProviderIdentifier(request);
        }

        public DeactivateLocalProviderResponse DeactivateLocalProvider(DeactivateLocalProviderRequest request)
        {
            return Channel.DeactivateLocalProvider(request);
        }
    }
}
