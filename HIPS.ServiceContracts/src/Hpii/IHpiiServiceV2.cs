using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Hpii.Message;
using WCFExtras.Wsdl.Documentation;

namespace HIPS.ServiceContracts.Hpii
{
    /// <summary>
    /// Contract for the HIPS HPI-I service request/response operations (version 2): searches of
    /// the HI Service and the hospital's local providers. Failures come back as typed faults.
    /// </summary>
    [XmlComments]
    [ServiceContract(Namespace = Constants.ServiceContracts.Hpii.Namespace)]
    public interface IHpiiServiceV2
    {
        /// <summary>
        /// Retrieve the results of a batch of HPI-I searches submitted earlier.
        /// </summary>
        /// <param name="request">The facility and the batch.</param>
        /// <returns>The results of the batch.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        HpiiBatchRetrieveResponse HpiiBatchRetrieve(HpiiBatchRetrieveRequest request);

        /// <summary>
        /// Submit a batch of HPI-I searches to the HI Service.
        /// </summary>
        /// <param name="request">The facility and the searches.</param>
        /// <returns>The identifier of the batch.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        HpiiBatchSubmitResponse HpiiBatchSubmit(HpiiBatchSubmitRequest request);

        /// <summary>
        /// Search the HI Service for a provider by demographics.
        /// </summary>
        /// <param name="request">The facility and the demographics.</param>
        /// <returns>The provider found.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        HpiiDemographicSearchResponse HpiiDemographicSearch(HpiiDemographicSearchRequest request);

        /// <summary>
        /// Search the HI Service for a provider by HPI-I or registration id.
        /// </summary>
        /// <param name="request">The facility and the identifier with the names it must match.</param>
        /// <returns>The provider found.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        HpiiIdentifierSearchResponse HpiiIdentifierSearch(HpiiIdentifierSearchRequest request);

        /// <summary>
        /// List the local providers of a hospital with their local identifiers.
        /// </summary>
        /// <param name="request">The hospital.</param>
        /// <returns>The local providers.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ListLocalProviderResponse ListLocalProviders(ListLocalProviderRequest request);

        /// <summary>
        /// Add a local provider to a hospital, or edit the one with the same local provider code.
        /// </summary>
        /// <param name="request">The hospital and the provider's details.</param>
        /// <returns>The outcome.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        AddEditLocalProviderResponse AddEditLocalProvider(AddEditLocalProviderRequest request);

        /// <summary>
        /// Add the PAS and CIS identifiers of a local provider, or replace the existing ones.
        /// </summary>
        /// <param name="request">The identifiers and whether to replace.</param>
        /// <returns>The outcome.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        AddReplaceLocalProviderIdentifierResponse AddReplaceLocalProviderIdentifier(AddReplaceLocalProviderIdentifierRequest request);

        /// <summary>
        /// Deactivate a local provider of a hospital from a date.
        /// </summary>
        /// <param name="request">The hospital, the provider and the date.</param>
        /// <returns>The outcome.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        DeactivateLocalProviderResponse DeactivateLocalProvider(DeactivateLocalProviderRequest request);
    }
}
