namespace HIPS.P2P.Service.Contract.Directory.ProviderOrganisation
{
    using System.ServiceModel;
    using HIPS.P2P.Service.Contract.Common.Fault;
    using HIPS.P2P.Service.Contract.Directory.ProviderOrganisation.Message;

    /// <summary>
    /// Contract to query, create and delete local identifiers (HPI-O) for provider organisations.
    /// </summary>
    [ServiceContract(Namespace = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation")]
    public interface IProviderOrganisationDirectoryService
    {
        /// <summary>
        /// List local identifiers (i.e. HPIOs) mapped to a given entity
        /// </summary>
        /// <param name="request">List request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ListMappedOrganisationsResponse ListMappedOrganisations(ListMappedOrganisationsRequest request);

        /// <summary>
        /// Create a local identifier. This infers link the local to the provider identified by the global identifier.
        /// </summary>
        /// <param name="request">Create request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        CreateLocalIdentifierResponse CreateLocalIdentifier(CreateLocalIdentifierRequest request);

        /// <summary>
        /// Delete a local identifier. 
        /// </summary>
        /// <param name="request">Delete request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        DeleteLocalIdentifierResponse DeleteLocalIdentifier(DeleteLocalIdentifierRequest request);

        /// <summary>
        /// Obtain a validated HPIO for a provider organisation.
        /// </summary>
        /// <param name="request">The request containing a provider organisation.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        [FaultContract(typeof(Common.Fault.IdentifierAcquisitionFault))]
        [FaultContract(typeof(Common.Fault.IdentifierValidationFault))]
        GetValidatedHpioResponse GetValidatedHpio(GetValidatedHpioRequest request);

        /// <summary>
        /// Search for provider organisations.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        SearchResponse Search(SearchRequest request);
    }
}
