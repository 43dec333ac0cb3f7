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

namespace HIPS.CommonBusinessLogic.Hpii
{
    /// <summary>
    /// Validators report through the response object rather than by throwing: each sets Status and,
    /// on failure, a HipsErrorMessage, then returns at the first failed rule.
    /// </summary>
    public class HpiiSearch
    {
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
