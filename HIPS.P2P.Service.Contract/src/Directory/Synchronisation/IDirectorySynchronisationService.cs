namespace HIPS.P2P.Service.Contract.Directory.Synchronisation
{
    using System.ServiceModel;
    using HIPS.P2P.Service.Contract.Common.Fault;
    using HIPS.P2P.Service.Contract.Directory.Synchronisation.Message;

    /// <summary>
    /// This service provides a system or provider capability for obtaining a synchronisation of all mappings 
    /// from global to mapped identifiers.
    /// </summary>
    [ServiceContract(Namespace = "http://torvirix.hips.p2p/2014/03/directory/synchronisation")]
    public interface IDirectorySynchronisationService
    {
        /// <summary>
        /// Use this operation to discover all changes to provider, provider locations identifiers after an instance in time.
        /// </summary>
        /// <param name="request">The change request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        RetrieveChangesResponse RetrieveChanges(RetrieveChangesRequest request);

        /// <summary>
        /// Use this operation to obtain a snapshot of the directory service's state. This operation acts
        /// much like a full access to the directory which is typically not something a provider will have.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        SynchroniseResponse Synchronise(SynchroniseRequest request);
    }
}
