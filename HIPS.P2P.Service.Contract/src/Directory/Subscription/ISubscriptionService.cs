namespace HIPS.P2P.Service.Contract.Directory.Subscription
{
    using System.ServiceModel;
    using HIPS.P2P.Service.Contract.Common.Fault;
    using HIPS.P2P.Service.Contract.Directory.Subscription.Message;

    /// <summary>
    /// Directory service. This service does not reflect subscription actions that
    /// may be taken by other systems. Rather is allows HIPS administrators or applications
    /// to confirm the subscription status.
    /// </summary>
    [ServiceContract(Namespace = "http://torvirix.hips.p2p/2014/03/directory/subscription")]
    public interface ISubscriptionService
    {
        /// <summary>
        /// Query a set of providers that have interest in the subscription "event", effectively individuals
        /// as per the defintion of "event".
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The subscribed providers.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        FindIndividualsResponse FindIndividuals(FindIndividualsRequest request);

        /// <summary>
        /// Query a set of providers that have interest in the subscription "event", effectively organisations
        /// as per the defintion of "event".
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The subscribed providers.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        FindOrganisationsResponse FindOrganisations(FindOrganisationsRequest request);

        /// <summary>
        /// Query all subscription definitions supported by Directory.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The subscription definitions.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        ListSubscriptionDefinitionsResponse ListSubscriptionDefinitions(ListSubscriptionDefinitionsRequest request);

        /// <summary>
        /// Add an area of interest to provider.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        AddAreaOfInterestResponse AddAreaOfInterest(AddAreaOfInterestRequest request);

        /// <summary>
        /// Update area of interests supported.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        UpdateAreaOfInterestResponse UpdateAreaOfInterest(UpdateAreaOfInterestRequest request);

        /// <summary>
        /// Delete an area of interest from provider.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response.</returns>
        [OperationContract]
        [FaultContract(typeof(InvalidRequestFault))]
        [FaultContract(typeof(ServiceOperationFault))]
        DeleteAreaOfInterestResponse DeleteAreaOfInterest(DeleteAreaOfInterestRequest request);
    }
}
