/*
 * Exposes directory configuration operations (payload schemes, delegates, intermediaries and
 * document types) as a WCF service by turning each contract request into a call on a business
 * service. Every operation follows the same path. It runs ValidateRequest on the request, maps
 * request.User to a UserBase with ObjectMapper, builds a fresh business service for that user and
 * calls one method on it; list calls then map the returned models to contract DTOs. A response
 * with Status OK is returned only when nothing throws. Any exception inside the try is logged
 * against CommonUser and rethrown as a FaultException carrying a ServiceOperationFault mapped from
 * it, so callers see failures as faults rather than as a response status.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.P2P.Business.Service;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Directory.Configuration;
using HIPS.P2P.Service.Contract.Directory.Configuration.Message;
using HIPS.P2P.Service.Implementation.Mapping;

namespace HIPS.P2P.Service.Implementation.Service
{
    /// <summary>
    /// Business services are created afresh inside each call, so nothing from one request carries
    /// into the next through this class.
    /// </summary>
    public class DirectoryConfigurationService : ServiceBase<DirectoryConfigurationService>, IDirectoryConfigurationService
    {
        public ListPayloadSchemesResponse ListPayloadSchemes(ListPayloadSchemesRequest request)
        {
            // Validation sits outside the try, so an exception it raises skips the CommonUser
            // logging and fault mapping below and reaches the caller as thrown.
            ValidateRequest(request);
            try
            {
                // Mapping the user, listing and mapping the result all happen inside the try, so a
                // failure at any of these steps becomes a ServiceOperationFault.
                var data = ObjectMapper.Map<List<Contract.Common.DTO.PayloadScheme>>(new PayloadSchemeService(ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User)).List());
                return new ListPayloadSchemesResponse { Status = ResponseStatus.OK, Data = data };
            }
            catch (Exception e)
            {
                // The exception is logged against CommonUser, not the requesting user, before it
                // is converted.
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<Contract.Common.Fault.ServiceOperationFault>>(e);
            }
        }

        public ActivatePayloadSchemeResponse ActivatePayloadScheme(ActivatePayloadSchemeRequest request)
        {
            ValidateRequest(request);
            try
            {
                // IsActive is passed straight through, so the same operation both activates and
                // deactivates a scheme; no data comes back, only Status OK.
                new PayloadSchemeService(ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User)).Activate(request.QualifiedIdentifier, request.IsActive);
                return new ActivatePayloadSchemeResponse { Status = ResponseStatus.OK };
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<Contract.Common.Fault.ServiceOperationFault>>(e);
            }
        }

        public ListDelegatesResponse ListDelegates(ListDelegatesRequest request)
        {
            ValidateRequest(request);
            try
            {
                // Same shape as ListPayloadSchemes, with models from DelegateService mapped to
                // Delegate DTOs.
                var data = ObjectMapper.Map<List<Contract.Common.DTO.Delegate>>(new DelegateService(ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User)).List());
                return new ListDelegatesResponse { Status = ResponseStatus.OK, Data = data };
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<Contract.Common.Fault.ServiceOperationFault>>(e);
            }
        }

        public ActivateDelegateResponse ActivateDelegate(ActivateDelegateRequest request)
        {
            ValidateRequest(request);
            try
            {
                // IsActive is forwarded unchanged to DelegateService.Activate, so this call covers
                // switching a delegate both on and off.
                new DelegateService(ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User)).Activate(request.QualifiedIdentifier, request.IsActive);
                return new ActivateDelegateResponse { Status = ResponseStatus.OK };
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<Contract.Common.Fault.ServiceOperationFault>>(e);
            }
        }

        public PrioritiseDelegateResponse PrioritiseDelegate(PrioritiseDelegateRequest request)
        {
            ValidateRequest(request);
            try
            {
                // Both identifiers go to DelegateService.Prioritise; how the delegate is placed
                // relative to RelativeToQualifiedIdentifier is decided there.
                new DelegateService(ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User)).Prioritise(request.QualifiedIdentifier, request.RelativeToQualifiedIdentifier);
                return new PrioritiseDelegateResponse { Status = ResponseStatus.OK };
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<Contract.Common.Fault.ServiceOperationFault>>(e);
            }
        }

        public MediateDelegateResponse MediateDelegate(MediateDelegateRequest request)
        {
            ValidateRequest(request);
            try
            {
                // Hands the delegate identifier and IntermediaryServiceEndpointUri to
                // DelegateService.Mediate; the response carries no data.
                new DelegateService(ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User)).Mediate(request.QualifiedIdentifier, request.IntermediaryServiceEndpointUri);
                return new MediateDelegateResponse { Status = ResponseStatus.OK };
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<Contract.Common.Fault.ServiceOperationFault>>(e);
            }
        }

        public ListIntermediariesResponse ListIntermediaries(ListIntermediariesRequest request)
        {
            ValidateRequest(request);
            try
            {
                // Lists intermediaries for the mapped user and returns them as Intermediary DTOs.
                var data = ObjectMapper.Map<List<Contract.Common.DTO.Intermediary>>(new IntermediaryService(ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User)).List());
                return new ListIntermediariesResponse { Status = ResponseStatus.OK, Data = data };
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<Contract.Common.Fault.ServiceOperationFault>>(e);
            }
        }

        public CreateIntermediaryResponse CreateIntermediary(CreateIntermediaryRequest request)
        {
            ValidateRequest(request);
            try
            {
                // Both mappings run inside the try, so a request.Intermediary that cannot be
                // mapped is reported as a fault, just like a failed Create.
                var user = ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User);
                var intermediary = ObjectMapper.Map<Common.Model.Intermediary>(request.Intermediary);

                new IntermediaryService(user).Create(intermediary);

                return new CreateIntermediaryResponse {Status = ResponseStatus.OK};

            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<Contract.Common.Fault.ServiceOperationFault>>(e);
            }
        }

        public DeleteIntermediaryResponse DeleteIntermediary(DeleteIntermediaryRequest request)
        {
            ValidateRequest(request);
            try
            {
                // Intermediaries are addressed here by ServiceEndpointUri rather than by a
                // qualified identifier.
                new IntermediaryService(ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User)).Delete(request.ServiceEndpointUri);
                return new DeleteIntermediaryResponse {Status = ResponseStatus.OK};
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<Contract.Common.Fault.ServiceOperationFault>>(e);
            }
        }

        public ListDocumentTypesResponse ListDocumentTypes(ListDocumentTypesRequest request)
        {
            ValidateRequest(request);
            try
            {
                // Document types come back through DocumentTypeService.List and are mapped to
                // DocumentType DTOs.
                var data = ObjectMapper.Map<List<Contract.Common.DTO.DocumentType>>(new DocumentTypeService(ObjectMapper.Map<Common.Model.UserIdentity.UserBase>(request.User)).List());
                return new ListDocumentTypesResponse { Status = ResponseStatus.OK, Data = data };
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<Contract.Common.Fault.ServiceOperationFault>>(e);
            }
        }
    }
}
