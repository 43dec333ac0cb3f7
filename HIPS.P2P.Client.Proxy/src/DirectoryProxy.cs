/*
 * Gives client code one typed wrapper for each directory service contract: synchronisation,
 * provider locations, organisations and individuals, reference data, subscriptions and directory
 * configuration. Each class derives from WCF's ClientBase and reads its endpoint settings from a
 * named client endpoint in the application configuration. Each method passes its request object
 * unchanged to the matching operation on the channel and returns the service's response as
 * received. No class keeps state beyond what ClientBase holds, so opening, closing and aborting
 * follow the usual ClientBase lifecycle, and the caller owns the proxy and should close or abort
 * it when finished.
 */
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Directory.Configuration;
using HIPS.P2P.Service.Contract.Directory.Configuration.Message;
using HIPS.P2P.Service.Contract.Directory.ProviderLocation;
using HIPS.P2P.Service.Contract.Directory.ProviderLocation.Message;
using HIPS.P2P.Service.Contract.Directory.ProviderOrganisation;
using HIPS.P2P.Service.Contract.Directory.ProviderOrganisation.Message;
using HIPS.P2P.Service.Contract.Directory.ProviderIndividual;
using HIPS.P2P.Service.Contract.Directory.ProviderIndividual.Message;
using HIPS.P2P.Service.Contract.Directory.ReferenceData;
using HIPS.P2P.Service.Contract.Directory.ReferenceData.Message;
using HIPS.P2P.Service.Contract.Directory.Subscription;
using HIPS.P2P.Service.Contract.Directory.Subscription.Message;
using HIPS.P2P.Service.Contract.Directory.Synchronisation;
using HIPS.P2P.Service.Contract.Directory.Synchronisation.Message;

namespace HIPS.P2P.Client.Proxy
{
    /// <summary>
    /// Proxy for the synchronisation contract; like every class here it checks nothing in the
    /// request, so any validation happens in the service or the channel.
    /// </summary>
    public class DirectorySynchronisationProxy : ClientBase<IDirectorySynchronisationService>
    {
        /// <summary>
        /// The name must match a client endpoint for this contract in the configuration; the same
        /// constructor shape is repeated in every proxy below.
        /// </summary>
        public DirectorySynchronisationProxy(string endpointName)
            : base(endpointName)
        {
        }

        public RetrieveChangesResponse RetrieveChanges(RetrieveChangesRequest request)
        {
            // Communication errors and service faults reach the caller as exceptions thrown from
            // this call, not as values inside the response.
            return Channel.RetrieveChanges(request);
        }

        /// <summary>
        /// Like RetrieveChanges, this is a separate round trip; nothing here links the two
        /// operations or enforces an order between them.
        /// </summary>
        public SynchroniseResponse Synchronise(SynchroniseRequest request)
        {
            return Channel.Synchronise(request);
        }
    }

    /// <summary>
    /// Proxy for provider locations; its create and delete methods share message type names with
    /// the organisation and individual proxies below.
    /// </summary>
    public class ProviderLocationDirectoryProxy : ClientBase<IProviderLocationDirectoryService>
    {
        public ProviderLocationDirectoryProxy(string endpointName)
            : base(endpointName)
        {
        }

        public ListMappedLocationsResponse ListMappedLocations(ListMappedLocationsRequest request)
        {
            return Channel.ListMappedLocations(request);
        }

        /// <summary>
        /// The full namespace is needed because the using directives import
        /// CreateLocalIdentifierRequest and CreateLocalIdentifierResponse from the
        /// ProviderLocation, ProviderOrganisation and ProviderIndividual namespaces, so an
        /// unqualified name would be ambiguous.
        /// </summary>
        public Service.Contract.Directory.ProviderLocation.Message.CreateLocalIdentifierResponse CreateLocalIdentifier(Service.Contract.Directory.ProviderLocation.Message.CreateLocalIdentifierRequest request)
        {
            return Channel.CreateLocalIdentifier(request);
        }

        /// <summary>
        /// Qualified for the same reason as CreateLocalIdentifier, since DeleteLocalIdentifier
        /// messages also exist in all three provider namespaces.
        /// </summary>
        public Service.Contract.Directory.ProviderLocation.Message.DeleteLocalIdentifierResponse DeleteLocalIdentifier(Service.Contract.Directory.ProviderLocation.Message.DeleteLocalIdentifierRequest request)
        {
            return Channel.DeleteLocalIdentifier(request);
        }
    }

    /// <summary>
    /// Proxy for reference data, which has search, list and update operations.
    /// </summary>
    public class ReferenceDataProxy : ClientBase<IReferenceDataService>
    {
        public ReferenceDataProxy(string endpointName)
            : base(endpointName)
        {
        }

        /// <summary>
        /// SearchRequest and SearchResponse also exist in the ProviderOrganisation and
        /// ProviderIndividual message namespaces, so they are written in full; ListRequest and
        /// UpdateRequest compile unqualified, so among the imported namespaces their names resolve
        /// to one type.
        /// </summary>
        public Service.Contract.Directory.ReferenceData.Message.SearchResponse Search(Service.Contract.Directory.ReferenceData.Message.SearchRequest request)
        {
            return Channel.Search(request);
        }

        public ListResponse List(ListRequest request)
        {
            return Channel.List(request);
        }

        public UpdateResponse Update(UpdateRequest request)
        {
            return Channel.Update(request);
        }
    }

    /// <summary>
    /// Proxy for subscriptions, covering finding individuals and organisations, listing
    /// subscription definitions, and adding, updating or deleting an area of interest; nothing is
    /// cached, so every call goes to the service.
    /// </summary>
    public class SubscriptionProxy : ClientBase<ISubscriptionService>
    {
        public SubscriptionProxy(string endpointName)
            : base(endpointName)
        {
        }

        public FindIndividualsResponse FindIndividuals(FindIndividualsRequest request)
        {
            return Channel.FindIndividuals(request);
        }

        public FindOrganisationsResponse FindOrganisations(FindOrganisationsRequest request)
        {
            return Channel.FindOrganisations(request);
        }

        public ListSubscriptionDefinitionsResponse ListSubscriptionDefinitions(ListSubscriptionDefinitionsRequest request)
        {
            return Channel.ListSubscriptionDefinitions(request);
        }

        public AddAreaOfInterestResponse AddAreaOfInterest(AddAreaOfInterestRequest request)
        {
            return Channel.AddAreaOfInterest(request);
        }

        public UpdateAreaOfInterestResponse UpdateAreaOfInterest(UpdateAreaOfInterestRequest request)
        {
            return Channel.UpdateAreaOfInterest(request);
        }

        public DeleteAreaOfInterestResponse DeleteAreaOfInterest(DeleteAreaOfInterestRequest request)
        {
            return Channel.DeleteAreaOfInterest(request);
        }
    }

    /// <summary>
    /// Proxy for provider organisations; apart from GetValidatedHpio, its operations mirror the
    /// individual proxy further down.
    /// </summary>
    public class ProviderOrganisationDirectoryProxy : ClientBase<IProviderOrganisationDirectoryService>
    {
        public ProviderOrganisationDirectoryProxy(string endpointName)
            : base(endpointName)
        {
        }

        public ListMappedOrganisationsResponse ListMappedOrganisations(ListMappedOrganisationsRequest request)
        {
            return Channel.ListMappedOrganisations(request);
        }

        public Service.Contract.Directory.ProviderOrganisation.Message.CreateLocalIdentifierResponse CreateLocalIdentifier(Service.Contract.Directory.ProviderOrganisation.Message.CreateLocalIdentifierRequest request)
        {
            return Channel.CreateLocalIdentifier(request);
        }

        public Service.Contract.Directory.ProviderOrganisation.Message.DeleteLocalIdentifierResponse DeleteLocalIdentifier(Service.Contract.Directory.ProviderOrganisation.Message.DeleteLocalIdentifierRequest request)
        {
            return Channel.DeleteLocalIdentifier(request);
        }

        /// <summary>
        /// The validation that the name refers to is done by the service; this method only relays
        /// the request and the result that comes back.
        /// </summary>
        public GetValidatedHpioResponse GetValidatedHpio(GetValidatedHpioRequest request)
        {
            return Channel.GetValidatedHpio(request);
        }

        /// <summary>
        /// Qualified so that it binds to the organisation search messages rather than the reference
        /// data or individual ones imported above.
        /// </summary>
        public Service.Contract.Directory.ProviderOrganisation.Message.SearchResponse Search(Service.Contract.Directory.ProviderOrganisation.Message.SearchRequest request)
        {
            return Channel.Search(request);
        }
    }

    /// <summary>
    /// Proxy for provider individuals; it has the same shape as the organisation proxy, with
    /// GetValidatedHpii in place of GetValidatedHpio.
    /// </summary>
    public class ProviderIndividualDirectoryProxy : ClientBase<IProviderIndividualDirectoryService>
    {
        public ProviderIndividualDirectoryProxy(string endpointName)
            : base(endpointName)
        {
        }

        public ListMappedIndividualsResponse ListMappedIndividuals(ListMappedIndividualsRequest request)
        {
            return Channel.ListMappedIndividuals(request);
        }

        public Service.Contract.Directory.ProviderIndividual.Message.CreateLocalIdentifierResponse CreateLocalIdentifier(Service.Contract.Directory.ProviderIndividual.Message.CreateLocalIdentifierRequest request)
        {
            return Channel.CreateLocalIdentifier(request);
        }

        public Service.Contract.Directory.ProviderIndividual.Message.DeleteLocalIdentifierResponse DeleteLocalIdentifier(Service.Contract.Directory.ProviderIndividual.Message.DeleteLocalIdentifierRequest request)
        {
            return Channel.DeleteLocalIdentifier(request);
        }

        public GetValidatedHpiiResponse GetValidatedHpii(GetValidatedHpiiRequest request)
        {
            return Channel.GetValidatedHpii(request);
        }

        public Service.Contract.Directory.ProviderIndividual.Message.SearchResponse Search(Service.Contract.Directory.ProviderIndividual.Message.SearchRequest request)
        {
            return Channel.Search(request);
        }
    }

    /// <summary>
    /// Proxy for directory configuration, with ten operations over payload schemes, delegates,
    /// intermediaries and document types.
    /// </summary>
    public class DirectoryConfigurationProxy : ClientBase<IDirectoryConfigurationService>
    {
        public DirectoryConfigurationProxy(string endpointName)
            : base(endpointName)
        {
        }

        public ListPayloadSchemesResponse ListPayloadSchemes(ListPayloadSchemesRequest request)
        {
            return Channel.ListPayloadSchemes(request);
        }

        public ActivatePayloadSchemeResponse ActivatePayloadScheme(ActivatePayloadSchemeRequest request)
        {
            return Channel.ActivatePayloadScheme(request);
        }

        public ListDelegatesResponse ListDelegates(ListDelegatesRequest request)
        {
            return Channel.ListDelegates(request);
        }

        /// <summary>
        /// Activating, prioritising and mediating a delegate are separate round trips; nothing here
        /// groups them, so a sequence of these calls is not applied as one unit from the client's
        /// side.
        /// </summary>
        public ActivateDelegateResponse ActivateDelegate(ActivateDelegateRequest request)
        {
            return Channel.ActivateDelegate(request);
        }

        public PrioritiseDelegateResponse PrioritiseDelegate(PrioritiseDelegateRequest request)
        {
            return Channel.PrioritiseDelegate(request);
        }

        public MediateDelegateResponse MediateDelegate(MediateDelegateRequest request)
        {
            return Channel.MediateDelegate(request);
        }

        public ListIntermediariesResponse ListIntermediaries(ListIntermediariesRequest request)
        {
            return Channel.ListIntermediaries(request);
        }

        /// <summary>
        /// Creating and deleting intermediaries is passed straight through; any duplicate or
        /// missing-item handling is up to the service's response or fault.
        /// </summary>
        public CreateIntermediaryResponse CreateIntermediary(CreateIntermediaryRequest request)
        {
            return Channel.CreateIntermediary(request);
        }

        public DeleteIntermediaryResponse DeleteIntermediary(DeleteIntermediaryRequest request)
        {
            return Channel.DeleteIntermediary(request);
        }

        /// <summary>
        /// Last configuration operation; it is a read-only listing by name and, like the rest, a
        /// direct relay.
        /// </summary>
        public ListDocumentTypesResponse ListDocumentTypes(ListDocumentTypesRequest request)
        {
            return Channel.ListDocumentTypes(request);
        }
    }
}
