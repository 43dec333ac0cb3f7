namespace HIPS.P2P.Service.Contract.Directory.Configuration
{
    using System.ServiceModel;
    using HIPS.P2P.Service.Contract.Common.Fault;
    using HIPS.P2P.Service.Contract.Directory.Configuration.Message;

    /// <summary>
    /// The directory service configuration contract used by provider portal and the management system to manage (read/edit)
    /// the   configurations of directory service. The directory service is also required to continue providing directory lookups
    /// to other clients described in the general directory service contract.
    /// </summary>
    [ServiceContract(Namespace = "http://torvirix.hips.p2p/2014/03/directory/configuration")]
    public interface IDirectoryConfigurationService
    {
        /// <summary>
        /// Manager API to list all payload schemes supported by directory services.
        /// </summary>
        /// <param name="request">A listing request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ListPayloadSchemesResponse ListPayloadSchemes(ListPayloadSchemesRequest request);

        /// <summary>
        /// Manager API to activate and deactivate a payload scheme supported by directory service.
        /// </summary>
        /// <param name="request">An activation request.</param>
        /// <returns>An activation response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ActivatePayloadSchemeResponse ActivatePayloadScheme(ActivatePayloadSchemeRequest request);

        /// <summary>
        /// Manager API to list all the delegates defined in directory services.
        /// </summary>
        /// <param name="request">A listing request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ListDelegatesResponse ListDelegates(ListDelegatesRequest request);

        /// <summary>
        /// Manager API to activate or deactivate a particular delegate.
        /// </summary>
        /// <param name="request">A edit request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ActivateDelegateResponse ActivateDelegate(ActivateDelegateRequest request);

        /// <summary>
        /// Manager API to prioritise a particular delegate.
        /// </summary>
        /// <param name="request">A edit request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        PrioritiseDelegateResponse PrioritiseDelegate(PrioritiseDelegateRequest request);

        /// <summary>
        /// Manager API to mediate with (toggle enable/disable of) a particular delegate.
        /// </summary>
        /// <param name="request">A edit request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        MediateDelegateResponse MediateDelegate(MediateDelegateRequest request);

        /// <summary>
        /// Manager API to list all the intermediaries defined in directory services.
        /// </summary>
        /// <param name="request">A listing request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ListIntermediariesResponse ListIntermediaries(ListIntermediariesRequest request);

        /// <summary>
        /// Manager API to create an intermediary defined in directory services.
        /// </summary>
        /// <param name="request">A creation request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        CreateIntermediaryResponse CreateIntermediary(CreateIntermediaryRequest request);

        /// <summary>
        /// Manager API to delete an intermediary defined in directory services.
        /// </summary>
        /// <param name="request">A delete request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        DeleteIntermediaryResponse DeleteIntermediary(DeleteIntermediaryRequest request);

        #region Extensions for CDA registration

        /// <summary>
        /// List document types supported by directory service.
        /// </summary>
        /// <param name="request">List request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ListDocumentTypesResponse ListDocumentTypes(ListDocumentTypesRequest request);

        #endregion
    }
}
