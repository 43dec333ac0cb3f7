namespace HIPS.P2P.Service.Contract.Directory.ProviderLocation
{
    using System.ServiceModel;
    using HIPS.P2P.Service.Contract.Common.Fault;
    using HIPS.P2P.Service.Contract.Directory.ProviderLocation.Message;

    /// <summary>
    /// Contract to query, create and delete local identifiers (HPI-O) for providers locations.
    /// </summary>
    [ServiceContract(Namespace = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation")]
    public interface IProviderLocationDirectoryService
    {
        /// <summary>
        /// List local identifiers (i.e. HPIOs) mapped to a given entity
        /// </summary>
        /// <param name="request">List request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ListMappedLocationsResponse ListMappedLocations(ListMappedLocationsRequest request);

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
    }
}
