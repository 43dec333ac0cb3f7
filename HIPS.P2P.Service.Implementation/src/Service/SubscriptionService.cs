/*
 * Exposes directory operations that search for individuals and organisations and manage areas of
 * interest. Every operation first validates the request, then maps the caller's user into the
 * common user model. It hands the mapped criteria or area to a business service built for that
 * user. The result is mapped back to contract types with an option dictionary keyed
 * OMIT_TIMESTAMPS set to true. The operations that take criteria or an area turn an
 * UnsupportedCriteriaException into an InvalidRequestFault. Every operation turns any other
 * exception into a ServiceOperationFault, and logs the exception with the common user before
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Service.Contract.Common.Fault;
using HIPS.P2P.Service.Contract.Directory.Subscription;
using HIPS.P2P.Service.Contract.Directory.Subscription.Message;
using HIPS.P2P.Service.Implementation.Mapping;

namespace HIPS.P2P.Service.Implementation.Service
{
    public class SubscriptionService : ServiceBase<SubscriptionService>, ISubscriptionService
    {
        /// <summary>
        /// Searches for individuals matching the request and returns the mapped search result.
        /// </summary>
        public FindIndividualsResponse FindIndividuals(FindIndividualsRequest request)
        {
            this.ValidateRequest(request);

            try
            {
                var user = request.User.Map<Common.Model.UserIdentity.UserBase>();
                // The whole request is mapped to the criteria model, so unsupported criteria only
                // show up when the search service throws UnsupportedCriteriaException.
                var criteria = request.Map<NepsIndividualCriteria>();

                var searchService = new Business.Service.NhsdSearchService(user);

                var result = searchService.FindIndividuals(criteria);

                // A new option dictionary is built per call and passed to the mapper together with
                // the result.
                var options = new Dictionary<string, object>
                {
                    {"OMIT_TIMESTAMPS", true}
                };

                // The mapper builds the full response from the result, so this method sets no
                // status itself.
                return result.Map<FindIndividualsResponse>(options);
            }
            catch (UnsupportedCriteriaException ex)
            {
                // This catch comes before the general one, so unsupported criteria reach the
                // caller as an InvalidRequestFault and not as a ServiceOperationFault.
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<InvalidRequestFault>>();

            }
            catch (Exception ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Works like FindIndividuals but uses organisation criteria and the organisation search.
        /// </summary>
        public FindOrganisationsResponse FindOrganisations(FindOrganisationsRequest request)
        {
            this.ValidateRequest(request);

            try
            {
                var user = request.User.Map<Common.Model.UserIdentity.UserBase>();
                var criteria = request.Map<NepsOrganisationCriteria>();

                var searchService = new Business.Service.NhsdSearchService(user);

                // The search runs with the user mapped from this request and not with the common
                // user used for logging.
                var result = searchService.FindOrganisations(criteria);

                var options = new Dictionary<string, object>
                {
                    {"OMIT_TIMESTAMPS", true}
                };

                return result.Map<FindOrganisationsResponse>(options);
            }
            catch (UnsupportedCriteriaException ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<InvalidRequestFault>>();

            }
            catch (Exception ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Lists the subscription definitions available to the user and returns them as
        /// area-of-interest DTOs.
        /// </summary>
        public ListSubscriptionDefinitionsResponse ListSubscriptionDefinitions(ListSubscriptionDefinitionsRequest request)
        {
            this.ValidateRequest(request);

            try
            {
                // The business service is built and used in one expression, because it is not
                // needed after this call.
                var areasOfInterest = new Business.Service.NhsdSubscriptionService(request.User.Map<Common.Model.UserIdentity.UserBase>()).ListSubscriptionDefinitions();

                var options = new Dictionary<string, object>
                {
                    {"OMIT_TIMESTAMPS", true}
                };

                // The returned areas are mapped to a list of contract area DTOs with the same
                // option dictionary used elsewhere in this class.
                var subscriptionDefinitions = areasOfInterest.Map<List<Contract.Common.DTO.AreaOfInterest>>(options);

                var response = new ListSubscriptionDefinitionsResponse
                {
                    Status = Contract.Common.ResponseStatus.OK, 
                    Data = subscriptionDefinitions
                };

                // This operation has no UnsupportedCriteriaException catch, so every failure
                // becomes a ServiceOperationFault.
                return response;
            }
            catch (Exception ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Adds the area of interest given in the request and returns the area as the business
        /// service returned it.
        /// </summary>
        public AddAreaOfInterestResponse AddAreaOfInterest(AddAreaOfInterestRequest request)
        {
            this.ValidateRequest(request);

            try
            {
                var user = request.User.Map<Common.Model.UserIdentity.UserBase>();
                // Only the request's AreaOfInterest part is mapped here, not the whole request as
                // in the find operations.
                var criteria = request.AreaOfInterest.Map<AreaOfInterest>();

                var subscriptionService = new Business.Service.NhsdSubscriptionService(user);

                // The response carries the object returned by the business service, not the mapped
                // input.
                var areaOfInterest = subscriptionService.AddAreaOfInterest(criteria);

                var options = new Dictionary<string, object>
                {
                    {"OMIT_TIMESTAMPS", true}
                };

                var responseDto = areaOfInterest.Map<Contract.Common.DTO.AreaOfInterest>(options);

                var response = new AddAreaOfInterestResponse
                {
                    Status = Contract.Common.ResponseStatus.OK,
                    Data = responseDto
                };

                return response;
            }
            catch (UnsupportedCriteriaException ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<InvalidRequestFault>>();

            }
            catch (Exception ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Updates an area of interest in the same way as AddAreaOfInterest, and returns the
        /// updated area.
        /// </summary>
        public UpdateAreaOfInterestResponse UpdateAreaOfInterest(UpdateAreaOfInterestRequest request)
        {
            this.ValidateRequest(request);

            try
            {
                var user = request.User.Map<Common.Model.UserIdentity.UserBase>();
                var criteria = request.AreaOfInterest.Map<AreaOfInterest>();

                var subscriptionService = new Business.Service.NhsdSubscriptionService(user);

                // Unsupported criteria raised during the update are reported as an
                // InvalidRequestFault by the first catch block.
                var areaOfInterest = subscriptionService.UpdateAreaOfInterest(criteria);

                var options = new Dictionary<string, object>
                {
                    {"OMIT_TIMESTAMPS", true}
                };

                var responseDto = areaOfInterest.Map<Contract.Common.DTO.AreaOfInterest>(options);

                var response = new UpdateAreaOfInterestResponse
                {
                    Status = Contract.Common.ResponseStatus.OK,
                    Data = responseDto
                };

                return response;
            }
            catch (UnsupportedCriteriaException ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<InvalidRequestFault>>();

            }
            catch (Exception ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }

        /// <summary>
        /// Deletes an area of interest and returns the area that the business service returned for
        /// it.
        /// </summary>
        public DeleteAreaOfInterestResponse DeleteAreaOfInterest(DeleteAreaOfInterestRequest request)
        {
            this.ValidateRequest(request);

            try
            {
                var user = request.User.Map<Common.Model.UserIdentity.UserBase>();
                // The whole area is mapped, but only its Code is passed on below.
                var criteria = request.AreaOfInterest.Map<AreaOfInterest>();

                var subscriptionService = new Business.Service.NhsdSubscriptionService(user);

                // The area to remove is chosen by code alone, so the other fields in the request
                // do not affect which area is deleted.
                var areaOfInterest = subscriptionService.DeleteAreaOfInterest(criteria.Code);

                var options = new Dictionary<string, object>
                {
                    {"OMIT_TIMESTAMPS", true}
                };

                // The returned area is mapped with the same options as in the other operations,
                // then wrapped with status OK.
                var responseDto = areaOfInterest.Map<Contract.Common.DTO.AreaOfInterest>(options);

                var response = new DeleteAreaOfInterestResponse
                {
                    Status = Contract.Common.ResponseStatus.OK,
                    Data = responseDto
                };

                return response;
            }
            catch (UnsupportedCriteriaException ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<InvalidRequestFault>>();

            }
            catch (Exception ex)
            {
                Log.Exception(this.CommonUser, ex);
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }
    }
}
