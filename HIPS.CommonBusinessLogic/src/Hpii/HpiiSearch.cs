using torvirix.mcaR50.ProviderSearchForProviderIndividual;
using HIPS.Base.Schemas.BasicHpii;
using HIPS.CommonBusinessLogic.Cda;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Ems;
using HIPS.CommonSchemas.GenericMessages;
using HIPS.Configuration;
using HIPS.HpiiSchemas;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.Common.Utility;
using Torvirix.VendorLibrary.HI;
using HIPS.CommonSchemas.Hpii;
using HIPS.Common.DataStore.DataAccess;
using HIPS.PcehrDataStore.DataAccess;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.HpiiSchemas.Enumerators;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.CommonBusinessLogic.Hpii
{
    /// <summary>
    /// Validators report through the response object rather than by throwing: each sets Status and,
    /// on failure, a HipsErrorMessage, then returns at the first failed rule.
    /// </summary>
    public class HpiiSearch
    {
        #region Operations

        /// <summary>
        /// The name of the HI Service search the audit records.
        /// </summary>
        private const string SearchServiceName = "ProviderSearchForProviderIndividual";

        /// <summary>
        /// The name of the HI Service batch search the audit records.
        /// </summary>
        private const string BatchSearchServiceName = "ProviderBatchAsyncSearchForProviderIndividual";

        /// <summary>
        /// The version of the HI Service searches the audit records.
        /// </summary>
        private const string ServiceVersion = "5.0";

        /// <summary>
        /// Validates an HPI-I (or finds it by the registration ID) with the HI Service, for the
        /// organisation with the query's HPI-O or the facility's.
        /// </summary>
        /// <param name="hpiiIdentifierQuery">The HPI-I or registration ID, with the family name and the other details to check.</param>
        /// <param name="user">The user the search is made for.</param>
        /// <param name="facility">The hospital whose organisation searches; null when the query gives the HPI-O.</param>
        /// <returns>The provider found and the service messages; Success, Fail for a query that
        /// cannot be made, HiExternalServiceBusinessError when the HI Service finds no one or
        /// rejects the query, HiWarningSevereError when it warns (such as of a resolved HPI-I),
        /// and HiFatalError when it cannot be reached.</returns>
        public HpiiQueryResponse HpiiValidation(HpiiIdentifierQuery hpiiIdentifierQuery, UserDetails user, HospitalIdentifier facility)
        {
            HpiiQueryResponse response = new HpiiQueryResponse();
            ValidateQueryData(hpiiIdentifierQuery, response, facility);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            string hpio;
            response.HipsResponse = ResolveHpio(hpiiIdentifierQuery.HpioNumber, facility, user, out hpio);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            return IdentifierSearch(hpiiIdentifierQuery, hpio, user);
        }

        /// <summary>
        /// Finds a provider individual's HPI-I with the HI Service by the provider's name, sex,
        /// date of birth and address, for the organisation with the query's HPI-O or the
        /// facility's.
        /// </summary>
        /// <param name="hpiiDemographicQuery">The demographics of the provider.</param>
        /// <param name="user">The user the search is made for.</param>
        /// <param name="facility">The hospital whose organisation searches; null when the query gives the HPI-O.</param>
        /// <returns>As <see cref="HpiiValidation"/>.</returns>
        public HpiiQueryResponse HpiiDemographicSearch(HpiiDemographicQuery hpiiDemographicQuery, UserDetails user, HospitalIdentifier facility)
        {
            HpiiQueryResponse response = new HpiiQueryResponse();
            ValidateQueryData(hpiiDemographicQuery, response, facility);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            string hpio;
            response.HipsResponse = ResolveHpio(hpiiDemographicQuery.HpioNumber, facility, user, out hpio);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            searchForProviderIndividual request = CreateRequest(hpiiDemographicQuery);
            return Search(request, hpio, user, "Demographic", null);
        }

        /// <summary>
        /// Submits a batch of HPI-I searches (identifier and demographic queries) to the HI
        /// Service, to be retrieved later by the batch identifier returned.
        /// </summary>
        /// <param name="hpiiBatchAsyncSubmitRequest">The queries, each with its request identifier.</param>
        /// <param name="user">The user the searches are made for.</param>
        /// <param name="facility">The hospital whose organisation searches; null when the request gives the HPI-O.</param>
        /// <returns>The batch identifier; Success, Fail for queries that cannot be made, or
        /// HiFatalError when the HI Service cannot be reached.</returns>
        public HpiiBatchAsyncSubmitResponse HpiiBatchSubmit(HpiiBatchAsyncSubmitRequest hpiiBatchAsyncSubmitRequest, UserDetails user, HospitalIdentifier facility)
        {
            HpiiBatchAsyncSubmitResponse response = new HpiiBatchAsyncSubmitResponse();
            ValidateQueryBatchData(hpiiBatchAsyncSubmitRequest, response, facility);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            string hpio;
            response.HipsResponse = ResolveHpio(hpiiBatchAsyncSubmitRequest.HpioNumber, facility, user, out hpio);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            List<KeyValuePair<string, searchForProviderIndividual>> searches = hpiiBatchAsyncSubmitRequest.HpiiIdentifierQueries
                .Select(q => new KeyValuePair<string, searchForProviderIndividual>(q.RequestIdentifier, CreateRequest(q)))
                .Concat(hpiiBatchAsyncSubmitRequest.HpiiDemographicQueries
                    .Select(q => new KeyValuePair<string, searchForProviderIndividual>(q.RequestIdentifier, CreateRequest(q))))
                .ToList();
            if (searches.Count == 0)
            {
                response.HipsResponse = new HipsResponse(HipsResponseIndicator.Fail, HpiiConstantsResource.NoQueriesProvided);
                return response;
            }

            try
            {
                response.BatchIdentifier = new ProviderBatchAsyncSearchForProviderIndividualClient().SubmitSearchForProviderIndividual(searches);
            }
            catch (Exception ex)
            {
                response.HipsResponse = new HipsResponse(HipsResponseIndicator.HiFatalError, ex.Message);
                return response;
            }

            Audit(new HpiiLookupAudit
            {
                BatchIdentifier = response.BatchIdentifier,
                HpiO = hpio,
                IdentifierType = "Batch",
                Message = string.Format(HpiiConstantsResource.BatchSubmitted, searches.Count),
                Request = Serialize(searches.Select(s => s.Value).ToArray())
            }, user, BatchSearchServiceName);
            return response;
        }

        /// <summary>
        /// Retrieves the results of a batch of HPI-I searches from the HI Service.
        /// </summary>
        /// <param name="hpiiBatchAsyncRetrieveRequest">The batch identifier.</param>
        /// <param name="user">The user the searches were made for.</param>
        /// <param name="facility">The hospital whose organisation searched; null when the request gives the HPI-O.</param>
        /// <returns>The result of each query, by its request identifier; Success, Fail for a
        /// request that cannot be made, HiExternalServiceBusinessError when the HI Service knows no
        /// such batch, or HiFatalError when it cannot be reached.</returns>
        public HpiiBatchAsyncRetrieveResponse HpiiBatchRetrieve(HpiiBatchAsyncRetrieveRequest hpiiBatchAsyncRetrieveRequest, UserDetails user, HospitalIdentifier facility)
        {
            HpiiBatchAsyncRetrieveResponse response = new HpiiBatchAsyncRetrieveResponse();
            ValidateQueryData(hpiiBatchAsyncRetrieveRequest, response, facility);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            string hpio;
            response.HipsResponse = ResolveHpio(hpiiBatchAsyncRetrieveRequest.HpioNumber, facility, user, out hpio);
            if (response.HipsResponse.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            IList<KeyValuePair<string, searchForProviderIndividualResponse>> results;
            try
            {
                results = new ProviderBatchAsyncSearchForProviderIndividualClient().RetrieveSearchForProviderIndividual(hpiiBatchAsyncRetrieveRequest.BatchIdentifier);
            }
            catch (ArgumentException ex)
            {
                response.HipsResponse = new HipsResponse(HipsResponseIndicator.HiExternalServiceBusinessError, ex.Message);
                return response;
            }
            catch (Exception ex)
            {
                response.HipsResponse = new HipsResponse(HipsResponseIndicator.HiFatalError, ex.Message);
                return response;
            }

            response.BatchIdentifier = hpiiBatchAsyncRetrieveRequest.BatchIdentifier;
            int item = 0;
            foreach (KeyValuePair<string, searchForProviderIndividualResponse> result in results)
            {
                HpiiQueryResponse queryResponse = ToQueryResponse(result.Value.searchForProviderIndividualResult);
                response.HpiiBatchQueryResponses.Add(new HpiiBatchQueryResponse { RequestIdentifier = result.Key, HpiiQueryResponse = queryResponse });
                HpiiLookupAudit audit = ToAudit(queryResponse, hpio, "Batch", result.Key);
                audit.BatchIdentifier = response.BatchIdentifier;
                audit.BatchItemId = ++item;
                audit.Response = Serialize(result.Value);
                Audit(audit, user, BatchSearchServiceName);
            }

            return response;
        }

        /// <summary>
        /// Validates an HPI-I (or finds it by the registration ID) with the HI Service for an
        /// organisation, and audits the search.
        /// </summary>
        /// <param name="hpiiIdentifierQuery">The HPI-I or registration ID, with the family name.</param>
        /// <param name="hpio">The HPI-O of the organisation that searches.</param>
        /// <param name="user">The user the search is made for.</param>
        /// <returns>As <see cref="HpiiValidation"/>.</returns>
        internal HpiiQueryResponse IdentifierSearch(HpiiIdentifierQuery hpiiIdentifierQuery, string hpio, UserDetails user)
        {
            bool byHpii = !string.IsNullOrEmpty(hpiiIdentifierQuery.HpiiNumber);
            return Search(CreateRequest(hpiiIdentifierQuery), hpio, user, byHpii ? "HPI-I" : "RegistrationId", byHpii ? hpiiIdentifierQuery.HpiiNumber : hpiiIdentifierQuery.RegistrationId);
        }

        /// <summary>
        /// Gets the HPI-O a search is made for: that of the query, or of the facility's
        /// organisation, for which the user must be able to act.
        /// </summary>
        private static HipsResponse ResolveHpio(string hpioNumber, HospitalIdentifier facility, UserDetails user, out string hpio)
        {
            hpio = hpioNumber;
            if (facility != null)
            {
                Hospital hospital = HospitalSingleton.Value.Find(facility.HospitalCode, facility.HospitalCodeSystem);
                if (hospital == null)
                {
                    return new HipsResponse(HipsResponseIndicator.InvalidHospital, string.Format(HpiiConstantsResource.FacilityNotFound, facility.HospitalCode, facility.HospitalCodeSystem));
                }

                if (!User.PopulateAndValidateUser(hospital, user))
                {
                    return new HipsResponse(HipsResponseIndicator.InvalidUser, HpiiConstantsResource.InvalidUser);
                }

                if (hpioNumber.IsNullOrEmptyWhitespace())
                {
                    hpio = hospital.HpiO;
                }
            }

            string organisationHpio = hpio;
            if (!ListSingleton.Instance.AllHealthProviderOrganisations.Any(o => o.Hpio == organisationHpio))
            {
                return new HipsResponse(HipsResponseIndicator.InvalidHospital, string.Format(HpiiConstantsResource.HpioNotFound, hpio));
            }

            return new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Makes the HI Service search of an identifier query.
        /// </summary>
        private static searchForProviderIndividual CreateRequest(HpiiIdentifierQuery query)
        {
            searchForProviderIndividual request = CreateRequest(query.FamilyName, query.GivenName, query.OnlyNameIndicator, query.DateofBirth, query.Sex);
            request.hpiiNumber = string.IsNullOrEmpty(query.HpiiNumber) || query.HpiiNumber.StartsWith(HIQualifiers.HPIIQualifier) ? query.HpiiNumber : HIQualifiers.HPIIQualifier + query.HpiiNumber;
            request.registrationId = string.IsNullOrEmpty(query.RegistrationId) ? null : query.RegistrationId;
            request.state = query.State ?? default(StateType);
            request.stateSpecified = query.State.HasValue;
            request.postcode = query.PostCode;
            return request;
        }

        /// <summary>
        /// Makes the HI Service search of a demographic query.
        /// </summary>
        private static searchForProviderIndividual CreateRequest(HpiiDemographicQuery query)
        {
            searchForProviderIndividual request = CreateRequest(query.FamilyName, query.GivenName, query.OnlyNameIndicator, query.DateofBirth, query.Sex);
            if (query.AustralianAddress != null)
            {
                request.australianAddress = new AustralianAddressType
                {
                    streetNumber = query.AustralianAddress.StreetNumber,
                    streetName = query.AustralianAddress.StreetName,
                    suburb = query.AustralianAddress.Suburb,
                    state = query.AustralianAddress.State ?? default(StateType),
                    postcode = query.AustralianAddress.PostCode
                };
            }

            if (query.InternationalAddress != null)
            {
                request.internationalAddress = new InternationalAddressType
                {
                    internationalAddressLine = query.InternationalAddress.InternationalAddressLine,
                    internationalStateProvince = query.InternationalAddress.InternationalStateProvince,
                    internationalPostcode = query.InternationalAddress.InternationalPostcode,
                    country = query.InternationalAddress.Country.Value
                };
            }

            return request;
        }

        /// <summary>
        /// Makes the part of an HI Service search both kinds of query share.
        /// </summary>
        private static searchForProviderIndividual CreateRequest(string familyName, string[] givenNames, bool onlyNameIndicator, DateTime? dateOfBirth, SexType? sex)
        {
            return new searchForProviderIndividual
            {
                familyName = familyName,
                givenName = givenNames,
                onlyNameIndicator = onlyNameIndicator,
                onlyNameIndicatorSpecified = onlyNameIndicator,
                dateOfBirth = dateOfBirth ?? default(DateTime),
                dateOfBirthSpecified = dateOfBirth.HasValue,
                sex = sex ?? default(SexType),
                sexSpecified = sex.HasValue
            };
        }

        /// <summary>
        /// Runs one HI Service search and audits it.
        /// </summary>
        private static HpiiQueryResponse Search(searchForProviderIndividual request, string hpio, UserDetails user, string identifierType, string identifierValue)
        {
            searchForProviderIndividualResponse serviceResponse;
            try
            {
                serviceResponse = new ProviderSearchForProviderIndividualClient().SearchForProviderIndividual(request);
            }
            catch (Exception ex)
            {
                return new HpiiQueryResponse { HipsResponse = new HipsResponse(HipsResponseIndicator.HiFatalError, ex.Message) };
            }

            HpiiQueryResponse response = ToQueryResponse(serviceResponse.searchForProviderIndividualResult);
            HpiiLookupAudit audit = ToAudit(response, hpio, identifierType, identifierValue);
            audit.Request = Serialize(request);
            audit.Response = Serialize(serviceResponse);
            Audit(audit, user, SearchServiceName);
            return response;
        }

        /// <summary>
        /// Reads the result of an HI Service search: the provider found, with the outcome the
        /// service messages give.
        /// </summary>
        private static HpiiQueryResponse ToQueryResponse(searchForProviderIndividualResult result)
        {
            HpiiQueryResponse response = new HpiiQueryResponse { ServiceMessagesType = result.serviceMessages };
            if (!string.IsNullOrEmpty(result.hpiiNumber))
            {
                response.HpiiNumber = result.hpiiNumber.Substring(result.hpiiNumber.LastIndexOf('/') + 1);
                response.HpiiStatus = result.status == "D" ? HpiiStatus.Deactivated : result.status == "R" ? HpiiStatus.Retired : HpiiStatus.Active;
                response.RegistrationId = result.registrationId;
                response.FamilyName = result.familyName;
                response.GivenName = result.givenName;
                response.OnlyNameIndicator = result.onlyNameIndicatorSpecified && result.onlyNameIndicator;
                response.DateofBirth = result.dateOfBirthSpecified ? result.dateOfBirth : (DateTime?)null;
                response.Sex = result.sexSpecified ? result.sex : (SexType?)null;
                response.State = result.stateSpecified ? result.state : (StateType?)null;
                response.PostCode = result.postcode;
                if (result.australianAddress != null)
                {
                    response.AustralianAddress = new AustralianAddress
                    {
                        StreetNumber = result.australianAddress.streetNumber,
                        StreetName = result.australianAddress.streetName,
                        Suburb = result.australianAddress.suburb,
                        State = result.australianAddress.state,
                        PostCode = result.australianAddress.postcode
                    };
                }

                if (result.internationalAddress != null)
                {
                    response.InternationalAddress = new InternationalAddress
                    {
                        InternationalAddressLine = result.internationalAddress.internationalAddressLine,
                        InternationalStateProvince = result.internationalAddress.internationalStateProvince,
                        InternationalPostcode = result.internationalAddress.internationalPostcode,
                        Country = result.internationalAddress.country
                    };
                }
            }

            string reasons = result.serviceMessages == null || result.serviceMessages.serviceMessage == null
                ? null
                : string.Join(" ", result.serviceMessages.serviceMessage.Select(m => string.Format("{0}: {1}", m.code, m.reason)));
            if (string.IsNullOrEmpty(reasons))
            {
                response.HipsResponse = new HipsResponse(HipsResponseIndicator.Success);
            }
            else if (!string.IsNullOrEmpty(response.HpiiNumber) && result.serviceMessages.highestSeverity != SeverityType.E && result.serviceMessages.highestSeverity != SeverityType.Error)
            {
                response.HipsResponse = new HipsResponse(HipsResponseIndicator.HiWarningSevereError, reasons);
            }
            else
            {
                response.HipsResponse = new HipsResponse(HipsResponseIndicator.HiExternalServiceBusinessError, reasons);
            }

            return response;
        }

        /// <summary>
        /// Makes the audit of a search from what it found.
        /// </summary>
        private static HpiiLookupAudit ToAudit(HpiiQueryResponse response, string hpio, string identifierType, string identifierValue)
        {
            return new HpiiLookupAudit
            {
                HpiO = hpio,
                IdentifierType = identifierType,
                IdentifierValue = identifierValue,
                HpiiNumber = response.HpiiNumber,
                HpiiStatusId = string.IsNullOrEmpty(response.HpiiNumber) ? -1 : StatusId(response.HpiiStatus),
                RegistrationId = response.RegistrationId,
                FamilyName = response.FamilyName,
                GivenNames = response.GivenName == null ? null : string.Join(" ", response.GivenName),
                Sex = response.Sex.HasValue ? response.Sex.Value.ToString() : null,
                DateOfBirth = response.DateofBirth,
                AustralianState = response.State.HasValue ? response.State.Value.ToString() : null,
                Postcode = response.PostCode,
                CountryCode = response.InternationalAddress != null && response.InternationalAddress.Country.HasValue ? response.InternationalAddress.Country.Value.ToString().Substring(4) : null,
                Message = response.HipsResponse.HipsErrorMessage
            };
        }

        /// <summary>
        /// Gets the data store's HPI-I status of an HPI-I status of the HI Service: 1 active, 2
        /// deactivated, 3 retired.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>The data store's status.</returns>
        internal static int StatusId(HpiiStatus status)
        {
            switch (status)
            {
                case HpiiStatus.Deactivated:
                    return 2;
                case HpiiStatus.Retired:
                    return 3;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Writes the audit of a search for the user; a failure to write it is logged by the data
        /// access.
        /// </summary>
        private static void Audit(HpiiLookupAudit audit, UserDetails user, string serviceName)
        {
            audit.Operator = user == null ? null : user.Name;
            audit.OperatorHpiI = user == null ? null : user.HpiI;
            audit.HiWebServiceName = serviceName;
            audit.HiWebServiceVersion = ServiceVersion;
            new HpiiLookupAuditDl(user).Insert(audit);
        }

        /// <summary>
        /// Writes a request or response of the HI Service as XML, for the audit.
        /// </summary>
        private static string Serialize(object value)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }

        #endregion

        #region Validation functions

        //Validate QueryRequest
        private void ValidateQueryBatchData(HpiiBatchAsyncSubmitRequest hpiiBatchAsyncSubmitRequest, HpiiBatchAsyncSubmitResponse response, HospitalIdentifier facility)
        {
            //Hpio number
            if (hpiiBatchAsyncSubmitRequest.HpioNumber.IsNullOrEmptyWhitespace() && facility == null)
            {
                response.HipsResponse.Status = HipsResponseIndicator.Fail;
                response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.HPIONotProvided;
                return;
            }

            // Identifier queries are all checked before any demographic query, and the first
            // failure is copied into the batch response and stops the loop. Later invalid entries
            // are not reported, so a caller fixing one error at a time may need several
            // submissions.
            foreach (HpiiIdentifierQuery detail in hpiiBatchAsyncSubmitRequest.HpiiIdentifierQueries)
            {
                // A fresh response per entry keeps one query's status from leaking into the next;
                // only a failing status is carried back.
                HpiiQueryResponse tempResponse = new HpiiQueryResponse();
                ValidateQueryData(detail, tempResponse, facility);
                if (tempResponse.HipsResponse.Status != HipsResponseIndicator.Success)
                {
                    response.HipsResponse = tempResponse.HipsResponse;
                    return;
                }
            }

            foreach (var detail in hpiiBatchAsyncSubmitRequest.HpiiDemographicQueries)
            {
                HpiiQueryResponse tempResponse = new HpiiQueryResponse();
                ValidateQueryData(detail, tempResponse, facility);
                if (tempResponse.HipsResponse.Status != HipsResponseIndicator.Success)
                {
                    response.HipsResponse = tempResponse.HipsResponse;
                    return;
                }
            }

            // Success is set only after every entry passes. An empty batch with an HPI-O or facility
            // given is therefore accepted.
            response.HipsResponse.Status = HipsResponseIndicator.Success;
        }

        /// <summary>
        /// Rules run in a fixed order, so the message returned is the first one hit: HPI-O or
        /// facility, family name, then exactly one of HPI-I number or registration ID.
        /// </summary>
        private void ValidateQueryData(HpiiIdentifierQuery hpiiIdentifierQuery, HpiiQueryResponse response, HospitalIdentifier facility)
        {
            //Hpio number
            if (hpiiIdentifierQuery.HpioNumber.IsNullOrEmptyWhitespace() && facility == null)
            {
                response.HipsResponse.Status = HipsResponseIndicator.Fail;
                response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.HPIONotProvided;
                return;
            }

            // Unlike the HPI-O check, whitespace-only names and identifiers pass here because only
            // null or empty is tested.
            if (string.IsNullOrEmpty(hpiiIdentifierQuery.FamilyName))
            {
                response.HipsResponse.Status = HipsResponseIndicator.Fail;
                response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.FamilyNameNotProvided;
                return;
            }

            //No Identifier Provided
            if (String.IsNullOrEmpty(hpiiIdentifierQuery.HpiiNumber) && String.IsNullOrEmpty(hpiiIdentifierQuery.RegistrationId))
            {
                response.HipsResponse.Status = HipsResponseIndicator.Fail;
                response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.IdentifierNotProvided;
                return;
            }

            //Both Identifiers Provided
            if (!String.IsNullOrEmpty(hpiiIdentifierQuery.HpiiNumber) && !String.IsNullOrEmpty(hpiiIdentifierQuery.RegistrationId))
            {
                response.HipsResponse.Status = HipsResponseIndicator.Fail;
                response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.MultipleIdentifiersProvided;
                return;
            }

            response.HipsResponse.Status = HipsResponseIndicator.Success;
        }

        /// <summary>
        /// Demographic queries need exactly one address type, a family name, sex and date of birth,
        /// checked in that order.
        /// </summary>
        private void ValidateQueryData(HpiiDemographicQuery hpiiDemographicQuery, HpiiQueryResponse response, HospitalIdentifier facility)
        {
            //Hpio number
            if (hpiiDemographicQuery.HpioNumber.IsNullOrEmptyWhitespace() && facility == null)
            {
                response.HipsResponse.Status = HipsResponseIndicator.Fail;
                response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.HPIONotProvided;
                return;
            }

            //Addresses
            if (hpiiDemographicQuery.AustralianAddress == null && hpiiDemographicQuery.InternationalAddress == null)
            {
                response.HipsResponse.Status = HipsResponseIndicator.Fail;
                response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.AddressNotProvided;
                return;
            }

            //Both Addresses
            if (hpiiDemographicQuery.AustralianAddress != null && hpiiDemographicQuery.InternationalAddress != null)
            {
                response.HipsResponse.Status = HipsResponseIndicator.Fail;
                response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.AustralianAndInternational;
                return;
            }

            //International but no country/Australian
            if (hpiiDemographicQuery.InternationalAddress != null)
            {
                // Country must be tested for null before its Value is read below.
                if (hpiiDemographicQuery.InternationalAddress.Country == null)
                {
                    response.HipsResponse.Status = HipsResponseIndicator.Fail;
                    response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.CountryNotProvided;
                    return;
                }
                // Item12 is treated as Australia here, so an international address naming
                // Australia is rejected and the caller must send an Australian address instead.
                if (hpiiDemographicQuery.InternationalAddress.Country.Value == CountryType.Item12)
                {
                    response.HipsResponse.Status = HipsResponseIndicator.Fail;
                    response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.CountryWasAustralia;
                    return;
                }
            }

            if (string.IsNullOrEmpty(hpiiDemographicQuery.FamilyName))
            {
                response.HipsResponse.Status = HipsResponseIndicator.Fail;
                response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.FamilyNameNotProvided;
                return;
            }

            // Sex and date of birth are nullable; only presence is checked, not range.
            if (!hpiiDemographicQuery.Sex.HasValue)
            {
                response.HipsResponse.Status = HipsResponseIndicator.Fail;
                response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.SexNotProvided;
                return;
            }

            if (!hpiiDemographicQuery.DateofBirth.HasValue)
            {
                response.HipsResponse.Status = HipsResponseIndicator.Fail;
                response.HipsResponse.HipsErrorMessage = HpiiConstantsResource.DateOfBirthNotProvided;
                return;
            }

            response.HipsResponse.Status = HipsResponseIndicator.Success;
        }

        //Validate BatchAsyncRetrieveRequest
        private void ValidateQueryData(HpiiBatchAsyncRetrieveRequest hpiiBatchAsyncRetrieveRequest,
            HpiiBatchAsyncRetrieveResponse hpiiBatchAsyncRetrieveResponse, HospitalIdentifier facility)
        {
            //Hpio number
            if (hpiiBatchAsyncRetrieveRequest.HpioNumber.IsNullOrEmptyWhitespace() && facility == null)
            {
                hpiiBatchAsyncRetrieveResponse.HipsResponse.Status = HipsResponseIndicator.Fail;
                hpiiBatchAsyncRetrieveResponse.HipsResponse.HipsErrorMessage = HpiiConstantsResource.HPIONotProvided;
                return;
            }

            hpiiBatchAsyncRetrieveResponse.HipsResponse.Status = HipsResponseIndicator.Success;
        }

        #endregion
    }
}
