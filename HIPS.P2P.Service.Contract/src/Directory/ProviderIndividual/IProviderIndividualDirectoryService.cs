namespace HIPS.P2P.Service.Contract.Directory.ProviderIndividual
{
    using System.ServiceModel;
    using HIPS.P2P.Service.Contract.Common.Fault;
    using HIPS.P2P.Service.Contract.Directory.ProviderIndividual.Message;

    /// <summary>
    /// Contract to query, create and delete local identifiers (HPI-I) for providers.
    /// </summary>
    [ServiceContract(Namespace = "http://torvirix.hips.p2p/2014/03/directory/provider_individual")]
    public interface IProviderIndividualDirectoryService
    {
        /// <summary>
        /// List local identifiers (i.e. HPIIs) mapped to a given entity
        /// </summary>
        /// <param name="request">List request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ListMappedIndividualsResponse ListMappedIndividuals(ListMappedIndividualsRequest request);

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
        /// Obtain a validated HPII for a provider individual.
        /// </summary>
        /// <param name="request">The request containing a provider individual.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        [FaultContract(typeof(Common.Fault.IdentifierAcquisitionFault))]
        [FaultContract(typeof(Common.Fault.IdentifierValidationFault))]
        GetValidatedHpiiResponse GetValidatedHpii(GetValidatedHpiiRequest request);

        /// <summary>
        /// Search for provider individuals.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        SearchResponse Search(SearchRequest request);
    }
}
