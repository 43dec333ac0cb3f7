namespace HIPS.P2P.Service.Contract.Directory.ReferenceData
{
    using System.ServiceModel;
    using HIPS.P2P.Service.Contract.Common.Fault;
    using HIPS.P2P.Service.Contract.Directory.ReferenceData.Message;

    /// <summary>
    /// Provider reference data service contract.
    /// </summary>
    [ServiceContract(Namespace = "http://torvirix.hips.p2p/2014/03/directory/reference")]
    public interface IReferenceDataService
    {
        /// <summary>
        /// Search reference data.
        /// </summary>
        /// <param name="request">Search request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        SearchResponse Search(SearchRequest request);

        /// <summary>
        /// List all reference data.
        /// </summary>
        /// <param name="request">List request.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ListResponse List(ListRequest request);

        /// <summary>
        /// Update reference data.
        /// </summary>
        /// <param name="request">Update request.</param>
        /// <returns>Update response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        UpdateResponse Update(UpdateRequest request);
    }
}
