namespace HIPS.P2P.Service.Implementation.Service
{
	using System;
	using System.Collections.Generic;
	using HIPS.P2P.Business.Service;
	using HIPS.P2P.Common;
	using HIPS.P2P.Common.Exception;
	using HIPS.P2P.Common.Model;
	using HIPS.P2P.Common.Resource;
	using HIPS.P2P.Service.Contract.Common.DTO;
	using HIPS.P2P.Service.Contract.Common.Fault;
	using HIPS.P2P.Service.Contract.Directory.ProviderIndividual;
	using HIPS.P2P.Service.Contract.Directory.ProviderIndividual.Message;
	using HIPS.P2P.Service.Implementation.Mapping;
	using HIPS.P2P.Service.Implementation.Utility;
	using ResponseStatus = HIPS.P2P.Service.Contract.Common.ResponseStatus;
	using ProviderIndividualIdentifier = HIPS.P2P.Common.Model.ProviderIndividualIdentifier;

	public class ProviderIndividualDirectoryService : ServiceBase<ProviderIndividualDirectoryService>, IProviderIndividualDirectoryService
	{
		/// <summary>Lists the mapped providers.</summary>
		/// <param name="request">The request.</param>
		/// <returns>The response</returns>
		public ListMappedIndividualsResponse ListMappedIndividuals(ListMappedIndividualsRequest request)
		{
			// Validation sits outside the try, so invalid requests skip the logging and fault
			// mapping below.
			ValidateRequest(request);

			try
			{
				var identity = ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User);
				// The result is a list of mapped individuals despite the variable name.
				var organisations = new ProviderIndividualService(identity).ListMappedIndividuals();
				var providerIndividuals = ObjectMapper.Map<List<Contract.Common.DTO.ProviderIndividual>>(organisations);

				return new ListMappedIndividualsResponse
				{
					Status = ResponseStatus.OK,
					Data = providerIndividuals
				};
			}
			catch (Exception exception)
			{
				// Log the exception
				Log.Exception(CommonUser, exception);

				// Wrap specific exception in a fault that can be marshalled back to the client downstream
				throw ObjectMapper.Map<System.ServiceModel.FaultException<ServiceOperationFault>>(exception);
			}
		}
		/// <summary>
		/// The specific identifier exception is mapped to the same ServiceOperationFault as the
		/// general catch, so callers see no difference between the two.
		/// </summary>
		public CreateLocalIdentifierResponse CreateLocalIdentifier(CreateLocalIdentifierRequest request)
		{
			ValidateRequest(request);

			try
			{
				var identity = ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User);
				var local = ObjectMapper.Map<ProviderIndividualIdentifier>(request.LocalIdentifier);
				var national = ObjectMapper.Map<ProviderIndividualIdentifier>(request.NationalIdentifier);

				// Family name and sex go to the business layer alongside both identifiers when the
				// local identifier is created.
				new ProviderIndividualService(identity).CreateLocalIdentifier(local, national, request.FamilyName, request.Sex);

				return new CreateLocalIdentifierResponse
				{
					Status = ResponseStatus.OK
				};
			}
			catch (ProviderIndividualIdentifierException exception)
			{
				// Log the exception
				Log.Exception(CommonUser, exception);

				// Wrap specific exception in a fault that can be marshalled back to the client downstream
				throw ObjectMapper.Map<System.ServiceModel.FaultException<ServiceOperationFault>>(exception);
			}
			catch (Exception exception)
			{
				// Log the exception
				Log.Exception(CommonUser, exception);

				// Wrap specific exception in a fault that can be marshalled back to the client downstream
				throw ObjectMapper.Map<System.ServiceModel.FaultException<ServiceOperationFault>>(exception);
			}
		}
		public DeleteLocalIdentifierResponse DeleteLocalIdentifier(DeleteLocalIdentifierRequest request)
		{
			ValidateRequest(request);

			try
			{
				var identity = ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User);
				var local = ObjectMapper.Map<ProviderIndividualIdentifier>(request.LocalIdentifier);
				var national = ObjectMapper.Map<ProviderIndividualIdentifier>(request.NationalIdentifier);

				// Removal needs both the local identifier and the national one it is linked to.
				new ProviderIndividualService(identity).DeleteLocalIndividual(local, national);

				return new DeleteLocalIdentifierResponse
				{
					Status = ResponseStatus.OK
				};
			}
			catch (Exception exception)
			{
				// Log the exception
				Log.Exception(CommonUser, exception);

				// Wrap specific exception in a fault that can be marshalled back to the client downstream
				throw ObjectMapper.Map<System.ServiceModel.FaultException<ServiceOperationFault>>(exception);
			}
		}
		/// <summary>
		/// Acquisition and validation exceptions map to distinct fault contracts; keep them above
		/// the general catch or they will be swallowed into ServiceOperationFault.
		/// </summary>
		public GetValidatedHpiiResponse GetValidatedHpii(GetValidatedHpiiRequest request)
		{
			ValidateRequest(request);

			try
			{
				var identity = ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User);
				var identifier = ObjectMapper.Map<ProviderIndividualIdentifier>(request.Identifier);
				// A non-success status in the result is returned as data, not thrown, so callers
				// must check Status as well as catching faults.
				var result = new ProviderIndividualService(identity).GetValidated(identifier);

				var validatedHpii = ObjectMapper.Map<ValidatedHpii>(result.Result);
				var messages = ObjectMapper.Map<List<Message>>(result.Messages);
				// Only this operation in the service reports a status other than Success, taken
				// straight from the business result.
				var status = result.Status.ToResponseStatus();

				return new GetValidatedHpiiResponse
				{
					Status = status,
					Data = validatedHpii,
					Messages = messages
				};
			}
			catch (IdentifierAcquisitionException exception)
			{
				// Log the exception
				Log.Exception(CommonUser, exception);

				// Wrap specific exception in a fault that can be marshalled back to the client downstream
				throw ObjectMapper.Map<System.ServiceModel.FaultException<IdentifierAcquisitionFault>>(exception);
			}
			catch (IdentifierValidationException exception)
			{
				// Log the exception
				Log.Exception(CommonUser, exception);

				// Wrap specific exception in a fault that can be marshalled back to the client downstream
				throw ObjectMapper.Map<System.ServiceModel.FaultException<IdentifierValidationFault>>(exception);
			}
			catch (Exception exception)
			{
				// Log the exception
				Log.Exception(CommonUser, exception);

				// Wrap specific exception in a fault that can be marshalled back to the client downstream
				throw ObjectMapper.Map<System.ServiceModel.FaultException<ServiceOperationFault>>(exception);
			}
		}
		public SearchResponse Search(SearchRequest request)
		{
			ValidateRequest(request);

			try
			{
				// Service parameters to User parameters
				var user = ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User);
				// Individual, link, location and organisation criteria are each mapped separately;
				// the business search receives them in this order, followed by the entities list.
				var providerIndividual = ObjectMapper.Map<Common.Model.ProviderIndividual>(request.Individual);
				var providerLink = ObjectMapper.Map<Common.Model.ProviderLink>(request.Link);
				var providerLocation = ObjectMapper.Map<Common.Model.ProviderLocation>(request.Location);
				var providerOrganisation = ObjectMapper.Map<Common.Model.ProviderOrganisation>(request.Organisation);
				var entities = ObjectMapper.Map<List<Entity>>(request.Entities);

				// Execute
				Common.Model.SearchResult searchResult = new ProviderIndividualService(user).Search(providerIndividual, providerLink, providerLocation, providerOrganisation, entities, request.ProviderIndividualLimit, request.ProviderIndividualSkip);

				// Transpose back to external DTOs
				var mappingParameters = new Dictionary<string, object> { { "OMIT_TIMESTAMPS", true } };
				// The OMIT_TIMESTAMPS flag is read by the search result mapping; without it the
				// returned DTOs may carry timestamps.
				var result = ObjectMapper.Map<Contract.Common.DTO.SearchResult>(searchResult, mappingParameters);

				return new SearchResponse
				{
					Status = ResponseStatus.OK,
					Data = result
				};
			}
			catch (Exception exception)
			{
				// Log the exception
				Log.Exception(CommonUser, exception);

				// Wrap specific exception in a fault that can be marshalled back to the client downstream
				throw ObjectMapper.Map<System.ServiceModel.FaultException<ServiceOperationFault>>(exception);
			}
		}
	}
}
