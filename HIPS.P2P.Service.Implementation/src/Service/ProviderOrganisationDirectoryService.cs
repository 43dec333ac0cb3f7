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
	using HIPS.P2P.Service.Contract.Directory.ProviderOrganisation;
	using HIPS.P2P.Service.Contract.Directory.ProviderOrganisation.Message;
	using HIPS.P2P.Service.Implementation.Mapping;
	using HIPS.P2P.Service.Implementation.Utility;
	using ResponseStatus = HIPS.P2P.Service.Contract.Common.ResponseStatus;
	using ProviderOrganisationIdentifier = HIPS.P2P.Common.Model.ProviderOrganisationIdentifier;

	/// <summary>
	/// Each operation follows the same order: validate, map the caller's user first, build a
	/// business service for that identity, then map results back to contract DTOs.
	/// </summary>
	public class ProviderOrganisationDirectoryService : ServiceBase<ProviderOrganisationDirectoryService>, IProviderOrganisationDirectoryService
	{
		/// <summary>Lists the mapped providers.</summary>
		/// <param name="request">The request.</param>
		/// <returns>The response</returns>
		public ListMappedOrganisationsResponse ListMappedOrganisations(ListMappedOrganisationsRequest request)
		{
			// Validation runs before the try block, so a rejected request is never logged or
			// mapped here and reaches the caller however ValidateRequest reports it.
			ValidateRequest(request);

			try
			{
				// The business service is built per call from the mapped identity, so every
				// operation acts as the requesting user and no service instance outlives a
				// request.
				var identity = ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User);
				var organisations = new ProviderOrganisationService(identity).ListMappedOrganisations();
				var providerOrganisations = ObjectMapper.Map<List<Contract.Common.DTO.ProviderOrganisation>>(organisations);

				return new ListMappedOrganisationsResponse
				{
					Status = ResponseStatus.OK,
					Data = providerOrganisations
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
		/// Any failure, including mapping errors, is logged against the common user and rethrown as
		/// a ServiceOperationFault.
		/// </summary>
		public CreateLocalIdentifierResponse CreateLocalIdentifier(CreateLocalIdentifierRequest request)
		{
			ValidateRequest(request);

			try
			{
				var identity = ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User);
				// Local and national identifiers map to the same model type; the business call
				// tells them apart only by argument position.
				var local = ObjectMapper.Map<ProviderOrganisationIdentifier>(request.LocalIdentifier);
				var national = ObjectMapper.Map<ProviderOrganisationIdentifier>(request.NationalIdentifier);

				new ProviderOrganisationService(identity).CreateLocalOrganisation(local, national, request.OrganisationName);

				return new CreateLocalIdentifierResponse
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
		public DeleteLocalIdentifierResponse DeleteLocalIdentifier(DeleteLocalIdentifierRequest request)
		{
			ValidateRequest(request);

			try
			{
				var identity = ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User);
				var local = ObjectMapper.Map<ProviderOrganisationIdentifier>(request.LocalIdentifier);
				// Deletion needs both identifiers, so a local identifier is removed only with the
				// national one it is linked to.
				var national = ObjectMapper.Map<ProviderOrganisationIdentifier>(request.NationalIdentifier);

				new ProviderOrganisationService(identity).DeleteLocalOrganisation(local, national);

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
		/// Identifier acquisition and validation failures become their own fault types so callers
		/// can tell them apart from general operation faults; these catch clauses must stay above
		/// the general Exception catch.
		/// </summary>
		public GetValidatedHpioResponse GetValidatedHpio(GetValidatedHpioRequest request)
		{
			ValidateRequest(request);

			try
			{
				var identity = ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User);
				var identifier = ObjectMapper.Map<ProviderOrganisationIdentifier>(request.Identifier);
				// The business result carries its own status and messages, which are passed
				// through as given; a non-success status comes back as a normal response rather
				// than a fault.
				var result = new ProviderOrganisationService(identity).GetValidatedProviderOrganisation(identifier);

				var validatedHpio = ObjectMapper.Map<ValidatedHpio>(result.Result);
				var messages = ObjectMapper.Map<List<Message>>(result.Messages);
				// The response status comes from the business result, unlike the other operations,
				// which only ever return Success.
				var status = result.Status.ToResponseStatus();

				return new GetValidatedHpioResponse
				{
					Status = status,
					Data = validatedHpio,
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
		/// <summary>
		/// Limit and skip are passed through unchanged, so any paging bounds are applied by the
		/// business layer.
		/// </summary>
		public SearchResponse Search(SearchRequest request)
		{
			ValidateRequest(request);

			try
			{
				// Service parameters to User parameters
				var user = ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User);
				var providerLocation = ObjectMapper.Map<Common.Model.ProviderLocation>(request.Location);
				var providerOrganisation = ObjectMapper.Map<Common.Model.ProviderOrganisation>(request.Organisation);
				var entities = ObjectMapper.Map<List<Entity>>(request.Entities);

				// Execute
				Common.Model.SearchResult searchResult = new ProviderOrganisationService(user).Search(providerOrganisation, providerLocation, entities, request.ProviderOrganisationLimit, request.ProviderOrganisationSkip);

				// Transpose back to external DTOs
				var mappingParameters = new Dictionary<string, object> { { "OMIT_TIMESTAMPS", true } };
				// The OMIT_TIMESTAMPS parameter is handed to the mapper so the search result
				// mapping can drop timestamps; removing it changes what callers receive.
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
