/*
 * Exposes provider-location directory operations: listing mapped locations, and creating or
 * deleting a local identifier. Each operation first validates the request through ServiceBase,
 * which also records the calling user as CommonUser. It then maps the contract user and
 * identifiers to business models, calls a new ProviderLocationService built for that user, and
 * maps any result back. An exception inside an operation is logged against CommonUser and rethrown
 * as a FaultException<ServiceOperationFault>, so clients see one fault type for processing errors.
 */
using System;
using System.Collections.Generic;
using HIPS.P2P.Business.Service;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Directory.ProviderLocation;
using HIPS.P2P.Service.Contract.Directory.ProviderLocation.Message;
using HIPS.P2P.Service.Implementation.Mapping;
using HIPS.P2P.Service.Implementation.Utility;
using HIPS.P2P.Service.Contract.Common.Fault;
using System.ServiceModel;

namespace HIPS.P2P.Service.Implementation.Service
{
    public class ProviderLocationDirectoryService : ServiceBase<ProviderLocationDirectoryService>, IProviderLocationDirectoryService
    {
        public ListMappedLocationsResponse ListMappedLocations(ListMappedLocationsRequest request)
        {
            // Validation runs before the try block, so a failed validation reaches the client as
            // the InvalidRequestFault thrown by ValidateRequest. It is not remapped to a
            // ServiceOperationFault.
            ValidateRequest(request);

            try
            {
                var item = new ProviderLocationService(ObjectMapper.Map<P2P.Common.Model.UserIdentity.UserBase>(request.User)).ListMappedLocations();
                // Business locations are converted to contract ProviderLocation objects, and OK is
                // returned only when both the listing and this mapping succeed.
                var locations = ObjectMapper.Map<List<ProviderLocation>>(item);

                return new ListMappedLocationsResponse
                {
                    Status = ResponseStatus.OK,
                    Data = locations
                };
            }
            catch(Exception ex)
            {
                Log.Exception(CommonUser, ex);
                throw ObjectMapper.Map<FaultException<ServiceOperationFault>>(ex);
            }
        }

        public CreateLocalIdentifierResponse CreateLocalIdentifier(CreateLocalIdentifierRequest request)
        {
            ValidateRequest(request);

            try
            {
                var user = ObjectMapper.Map<P2P.Common.Model.UserIdentity.UserBase>(request.User);
                // Both identifiers go to the business call together with the location name, and a
                // successful call returns nothing beyond the OK status.
                var callingLid = ObjectMapper.Map<P2P.Common.Model.ProviderLocationIdentifier>(request.LocalIdentifier);
                var callingNid = ObjectMapper.Map<P2P.Common.Model.ProviderLocationIdentifier>(request.NationalIdentifier);
                new ProviderLocationService(user).CreateLocalLocationIdentifier(callingLid, callingNid, request.LocationName);

                return new CreateLocalIdentifierResponse { Status = ResponseStatus.OK };
            }
            catch (Exception ex)
            {
                Log.Exception(CommonUser, ex);
                throw ObjectMapper.Map<FaultException<ServiceOperationFault>>(ex);
            }
        }

        public DeleteLocalIdentifierResponse  DeleteLocalIdentifier(DeleteLocalIdentifierRequest request)
        {
            ValidateRequest(request);

            try
            {
                var user = ObjectMapper.Map<P2P.Common.Model.UserIdentity.UserBase>(request.User);
                var callingLid = ObjectMapper.Map<P2P.Common.Model.ProviderLocationIdentifier>(request.LocalIdentifier);
                var callingNid = ObjectMapper.Map<P2P.Common.Model.ProviderLocationIdentifier>(request.NationalIdentifier);
                // Deletion takes the same local and national identifier pair as creation, but no
                // location name.
                new ProviderLocationService(user).DeleteLocalLocation(callingLid, callingNid);

                return new DeleteLocalIdentifierResponse { Status = ResponseStatus.OK };
            }
            catch (Exception ex)
            {
                Log.Exception(CommonUser, ex);
                throw ObjectMapper.Map<FaultException<ServiceOperationFault>>(ex);
            }
        }
    }
}
