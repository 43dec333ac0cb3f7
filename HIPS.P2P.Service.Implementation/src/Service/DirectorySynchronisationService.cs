/*
 * Exposes directory synchronisation as service operations. Each operation validates the request,
 * maps the caller's user DTO to a domain user, builds a business service for that user and passes
 * the request values to it. Results are mapped back into contract DTOs. Any exception inside the
 * try block is logged and rethrown as a FaultException<ServiceOperationFault> mapped by
 * ObjectMapper.
 */
using System;
using System.ServiceModel;
using HIPS.P2P.Business.Service;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Fault;
using HIPS.P2P.Service.Contract.Directory.Synchronisation;
using HIPS.P2P.Service.Contract.Directory.Synchronisation.Message;
using HIPS.P2P.Service.Implementation.Mapping;

namespace HIPS.P2P.Service.Implementation.Service
{
    public class DirectorySynchronisationService : ServiceBase<DirectorySynchronisationService>, IDirectorySynchronisationService
    {
        public RetrieveChangesResponse RetrieveChanges(RetrieveChangesRequest request)
        {
            // Validation runs outside the try, so a failure here is neither logged nor mapped to a
            // fault by this method.
            ValidateRequest(request);

            try
            {
                var user = ObjectMapper.Map<HIPS.P2P.Common.Model.UserIdentity.UserBase>(request.User);
                var service = new HIPS.P2P.Business.Service.ChangeService(user);

                // The change number, timestamp and count go to the business service unchanged, and
                // the list it returns is mapped to the contract ChangeList.
                var list = service.Retrieve(request.ChangeNumber, request.ChangeTimestamp, request.ChangeCount);
                var changeList = ObjectMapper.Map<ChangeList>(list);

                var response = new RetrieveChangesResponse
                {
                    Status = ResponseStatus.OK,
                    Data = changeList
                };

                return response;
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<ServiceOperationFault>>(e);
            }
        }

        public SynchroniseResponse Synchronise(SynchroniseRequest request)
        {
            ValidateRequest(request);

            try
            {
                var user = ObjectMapper.Map<HIPS.P2P.Common.Model.UserIdentity.UserBase>(request.User);
                var service = new NhsdSynchronisationService(user);

                // A null first argument and the request timestamp are passed, and the response
                // carries only an OK status with no data.
                service.RetrieveSubscriptionChanges(null, request.Timestamp);

                var response = new SynchroniseResponse
                {
                    Status = ResponseStatus.OK
                };

                return response;
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<ServiceOperationFault>>(e);
            }
        }
    }
}
