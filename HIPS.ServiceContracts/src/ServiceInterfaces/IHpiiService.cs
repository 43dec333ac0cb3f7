using System.ServiceModel;
using HIPS.CommonSchemas;
using HIPS.HpiiSchemas;
using HIPS.ServiceContracts.Common;
using WCFExtras.Wsdl.Documentation;

namespace HIPS.ServiceContracts.ServiceInterfaces
{
    /// <summary>
    /// Contract for the HIPS HPI-I service operations that take and return the HIPS schemas
    /// (version 1). Errors come back in the HipsResponse of the result rather than as faults.
    /// </summary>
    [XmlComments]
    [ServiceContract(Namespace = Constants.ServiceContracts.Namespace)]
    public interface IHpiiService
    {
        /// <summary>
        /// Retrieve the results of a batch of HPI-I searches submitted earlier.
        /// </summary>
        /// <param name="hpiiBatchAsyncRetrieveRequest">The batch to retrieve.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The results of the batch and the outcome.</returns>
        [OperationContract]
        HpiiBatchAsyncRetrieveResponse HpiiBatchRetrieve(HpiiBatchAsyncRetrieveRequest hpiiBatchAsyncRetrieveRequest, UserDetails user);

        /// <summary>
        /// Submit a batch of HPI-I searches to the HI Service.
        /// </summary>
        /// <param name="hpiiBatchAsyncSubmitRequest">The searches to run.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The identifier of the batch and the outcome.</returns>
        [OperationContract]
        HpiiBatchAsyncSubmitResponse HpiiBatchSubmit(HpiiBatchAsyncSubmitRequest hpiiBatchAsyncSubmitRequest, UserDetails user);

        /// <summary>
        /// Search the HI Service for a provider by demographics.
        /// </summary>
        /// <param name="hpiiDemographicQuery">The demographics to search by.</param>
        /// <param name="user">The user making the search.</param>
        /// <returns>The provider found and the outcome of the search.</returns>
        [OperationContract]
        HpiiQueryResponse HpiiDemographicSearch(HpiiDemographicQuery hpiiDemographicQuery, UserDetails user);

        /// <summary>
        /// Validate a provider's HPI-I or registration id with the HI Service.
        /// </summary>
        /// <param name="hpiiIdentifierQuery">The identifier and the names it must match.</param>
        /// <param name="user">The user making the search.</param>
        /// <returns>The provider found and the outcome of the validation.</returns>
        [OperationContract]
        HpiiQueryResponse HpiiValidation(HpiiIdentifierQuery hpiiIdentifierQuery, UserDetails user);
    }
}
