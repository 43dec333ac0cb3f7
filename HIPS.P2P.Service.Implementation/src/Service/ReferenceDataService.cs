/*
 * Exposes reference data operations that search items, list sets and update sets. Each operation
 * validates the request and then maps the caller's user into the common user model. It builds a
 * business ReferenceDataService for that user, calls it, and wraps the mapped result in a response
 * with status OK. All three operations share the same error path: any exception thrown after
 * validation is logged with the common user and rethrown as a ServiceOperationFault.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Service.Contract.Common.Fault;
using HIPS.P2P.Service.Contract.Directory.ReferenceData;
using HIPS.P2P.Service.Contract.Directory.ReferenceData.Message;
using HIPS.P2P.Service.Implementation.Mapping;

namespace HIPS.P2P.Service.Implementation.Service
{
    public class ReferenceDataService : ServiceBase<ReferenceDataService>, IReferenceDataService
    {
        /// <summary>
        /// Finds items in one reference set whose code or display name match the given patterns.
        /// </summary>
        public SearchResponse Search(SearchRequest request)
        {
            this.ValidateRequest(request);

            try
            {
                // A new business service is built on every call, bound to the user mapped from
                // this request.
                var service = new Business.Service.ReferenceDataService(request.User.Map<Common.Model.UserIdentity.UserBase>());

                // The set URI, both patterns and the active-only flag are passed through
                // unchanged, so the business layer does the matching.
                var referenceItems = service.Search(request.ReferenceSetUri, request.CodePattern, request.DisplayNamePattern, request.ActiveOnly);

                // Business items are mapped to contract DTOs in a list, and that list becomes the
                // response data.
                var mappedItems = referenceItems.Map<List<Contract.Common.DTO.ReferenceItem>>();

                var response = new SearchResponse
                {
                    Status = Contract.Common.ResponseStatus.OK,
                    Data = mappedItems
                };

                return response;
            }
            catch (Exception ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Returns the reference sets, limited to active sets when ActiveOnly is set.
        /// </summary>
        public ListResponse List(ListRequest request)
        {
            this.ValidateRequest(request);

            try
            {
                var service = new Business.Service.ReferenceDataService(request.User.Map<Common.Model.UserIdentity.UserBase>());

                var referenceSets = service.List(request.ActiveOnly);

                var mappedSets = referenceSets.Map<List<Contract.Common.DTO.ReferenceSet>>();

                var response = new ListResponse
                {
                    Status = Contract.Common.ResponseStatus.OK,
                    Data = mappedSets
                };

                return response;
            }
            catch (Exception ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Asks the business layer to update one reference set and returns only a status, with no
        /// data.
        /// </summary>
        public UpdateResponse Update(UpdateRequest request)
        {
            this.ValidateRequest(request);

            try
            {
                var service = new Business.Service.ReferenceDataService(request.User.Map<Common.Model.UserIdentity.UserBase>());

                // The force-refresh flag, the active-only flag and the profile version are passed
                // to the business layer as they stand.
                service.Update(request.ReferenceSetUri, request.ForceRefresh, request.ActiveOnly, request.ProfileVersion);

                // Status is OK only when the business call returned without throwing. Any
                // exception goes to the catch block instead.
                var response = new UpdateResponse
                {
                    Status = Contract.Common.ResponseStatus.OK,
                };

                return response;
            }
            catch (Exception ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }
    }
}
