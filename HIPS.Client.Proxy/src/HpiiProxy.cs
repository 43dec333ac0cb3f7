/*
 * Forwards HPI-I identifier validation, demographic search and batch submit and retrieve calls,
 * each with its query and the user it is made for, to the IHpiiService endpoint through one WCF
 * channel. The proxy holds no state besides that channel, so the calls may be made in any order.
 */
using System.ServiceModel;
using HIPS.CommonSchemas;
using HIPS.HpiiSchemas;
using HIPS.ServiceContracts.ServiceInterfaces;

namespace HIPS.Client.Proxy
{
    /// <summary>
    /// Thin proxy over the HIPS HPI-I service contract; the outcome of each search comes back in
    /// the HipsResponse of the result.
    /// </summary>
    public class HpiiProxy : ClientBase<IHpiiService>
    {
        /// <summary>
        /// The endpoint name picks a client endpoint from the application's configuration;
        /// ClientBase throws when no endpoint of that name is configured.
        /// </summary>
        public HpiiProxy(string endpointName) : base(endpointName)
        {
        }

        public HpiiQueryResponse HpiiValidation(HpiiIdentifierQuery hpiiIdentifierQuery, UserDetails user)
        {
            return Channel.HpiiValidation(hpiiIdentifierQuery, user);
        }

        public HpiiQueryResponse HpiiDemographicSearch(HpiiDemographicQuery hpiiDemographicQuery, UserDetails user)
        {
            return Channel.HpiiDemographicSearch(hpiiDemographicQuery, user);
        }

        public HpiiBatchAsyncSubmitResponse HpiiBatchSubmit(HpiiBatchAsyncSubmitRequest hpiiBatchAsyncSubmitRequest, UserDetails user)
        {
            return Channel.HpiiBatchSubmit(hpiiBatchAsyncSubmitRequest, user);
        }

        public HpiiBatchAsyncRetrieveResponse HpiiBatchRetrieve(HpiiBatchAsyncRetrieveRequest hpiiBatchAsyncRetrieveRequest, UserDetails user)
        {
            return Channel.HpiiBatchRetrieve(hpiiBatchAsyncRetrieveRequest, user);
        }
    }
}
