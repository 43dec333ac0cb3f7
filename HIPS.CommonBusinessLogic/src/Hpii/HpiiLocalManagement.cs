using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.Configuration;
using HIPS.HpiiSchemas;
using HIPS.HpiiSchemas.Enumerators;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.CommonBusinessLogic.Hpii
{
    /// <summary>
    /// Keeps the local providers of the organisations (the health provider individuals HIPS knows,
    /// by their local provider codes) and their HPI-Is, validated locally or with the HI Service,
    /// and the identifiers each hospital's systems know them by.
    /// </summary>
    public class HpiiLocalManagement
    {
        /// <summary>
        /// The prefix of every HPI-I.
        /// </summary>
        private const string HpiiPrefix = "800361";

        /// <summary>
        /// The data store's title or suffix of a name that has none.
        /// </summary>
        private const int NoneId = -1;

        /// <summary>
        /// Validates a provider's HPI-I with the HI Service for a hospital's organisation and keeps
        /// what the service found (the HPI-I, its status and when it was validated) for the
        /// provider, saving a new provider.
        /// </summary>
        /// <param name="hpiiIdentifierQuery">The HPI-I with the family name.</param>
        /// <param name="user">The user the validation is made for.</param>
        /// <param name="healthProviderIndividual">The provider, new or stored.</param>
        /// <param name="hospital">The hospital.</param>
        /// <returns>What the HI Service found (see <see cref="HpiiSearch.HpiiValidation"/>);
        /// ApplicationApplicationError when the provider could not be saved.</returns>
        public HpiiQueryResponse ValidateHpii(HpiiIdentifierQuery hpiiIdentifierQuery, UserDetails user, HealthProviderIndividual healthProviderIndividual, Hospital hospital)
        {
            HpiiQueryResponse response = new HpiiSearch().IdentifierSearch(hpiiIdentifierQuery, hospital.HpiO, user);
            if (string.IsNullOrEmpty(response.HpiiNumber))
            {
                return response;
            }

            healthProviderIndividual.HpiI = response.HpiiNumber;
            healthProviderIndividual.HpiiStatusId = HpiiSearch.StatusId(response.HpiiStatus);
            healthProviderIndividual.HpiiLastValidated = DateTime.Now;
            if (!Save(healthProviderIndividual, user))
            {
                response.HipsResponse = new HipsResponse(HipsResponseIndicator.ApplicationApplicationError, string.Format(HpiiConstantsResource.SaveFailed, healthProviderIndividual.LocalProviderCode));
            }

            return response;
        }

        /// <summary>
        /// Checks a provider's HPI-I as held locally: it is given, is 16 digits starting with
        /// 800361 with a valid check digit (Luhn), and is active.
        /// </summary>
        /// <param name="user">The user the check is made for.</param>
        /// <param name="healthProviderIndividual">The provider.</param>
        /// <returns>Success; HiFatalError for a missing or malformed HPI-I; HiWarningSevereError for
        /// an HPI-I that is not active.</returns>
        public HipsResponse ValidateLocalHpii(UserDetails user, HealthProviderIndividual healthProviderIndividual)
        {
            string hpii = healthProviderIndividual.HpiI;
            if (string.IsNullOrEmpty(hpii) || hpii.Length != 16 || !hpii.All(char.IsDigit) || !hpii.StartsWith(HpiiPrefix) || !LuhnValid(hpii))
            {
                return new HipsResponse(HipsResponseIndicator.HiFatalError, string.Format(HpiiConstantsResource.HpiiNotValid, hpii));
            }

            if (healthProviderIndividual.HpiiStatusId.HasValue && healthProviderIndividual.HpiiStatusId.Value != HpiiSearch.StatusId(HpiiStatus.Active))
            {
                return new HipsResponse(HipsResponseIndicator.HiWarningSevereError, string.Format(HpiiConstantsResource.HpiiNotActive, hpii));
            }

            return new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Lists the local providers of a hospital's organisations (its network) and the
        /// identifiers the hospital's systems know them by.
        /// </summary>
        /// <param name="hospitalIdentifier">The hospital.</param>
        /// <param name="user">The user the list is made for.</param>
        /// <param name="localProviders">The providers.</param>
        /// <param name="localProviderIdentifiers">The hospital's identifiers of the providers.</param>
        /// <returns>Success; InvalidHospital when the hospital is not known.</returns>
        public HipsResponse ListLocalProviders(HospitalIdentifier hospitalIdentifier, UserDetails user, out List<HealthProviderIndividual> localProviders, out List<HospitalHealthProviderIndividual> localProviderIdentifiers)
        {
            localProviders = new List<HealthProviderIndividual>();
            localProviderIdentifiers = new List<HospitalHealthProviderIndividual>();
            Hospital hospital;
            HipsResponse response = FindHospital(hospitalIdentifier, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            localProviders = new HealthProviderIndividualDl(user).GetAll(hospital.HealthProviderOrganisationNetworkId);
            localProviderIdentifiers = new HospitalHealthProviderIndividualDl(user).GetAll(hospitalIdentifier.HospitalCodeSystem)
                .Where(i => i.HospitalId == hospital.HospitalId).ToList();
            return response;
        }

        /// <summary>
        /// Adds a local provider to a hospital's network, or changes the one with the local
        /// provider code: its name, title, suffix and HPI-I, which (unless the HI Service is
        /// bypassed) is validated with the HI Service. An IAM provider identifier given becomes
        /// the hospital's clinical systems' identifier of the provider.
        /// </summary>
        /// <param name="hospitalIdentifier">The hospital.</param>
        /// <param name="localProviderCode">The local provider code.</param>
        /// <param name="iamProviderIdentifier">The identifier the hospital's systems know the
        /// provider by; may be null.</param>
        /// <param name="hpii">The HPI-I; may be null.</param>
        /// <param name="familyName">The family name.</param>
        /// <param name="givenNames">The given names.</param>
        /// <param name="suffix">The code of the suffix; may be null.</param>
        /// <param name="title">The code of the title; may be null.</param>
        /// <param name="user">The user the change is made for.</param>
        /// <returns>Success; NotUnique when another provider holds the HPI-I;
        /// MultipleDuplicatesFound when several providers have the code; InvalidHospital; the
        /// failure of the HPI-I validation; ApplicationApplicationError when the provider could not
        /// be saved.</returns>
        public HipsResponse AddEditLocalProviders(HospitalIdentifier hospitalIdentifier, string localProviderCode, string iamProviderIdentifier, string hpii, string familyName, string givenNames, string suffix, string title, UserDetails user)
        {
            Hospital hospital;
            HipsResponse response = FindHospital(hospitalIdentifier, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            List<HealthProviderIndividual> providers = new HealthProviderIndividualDl(user).GetAll(hospital.HealthProviderOrganisationNetworkId);
            List<HealthProviderIndividual> withCode = providers.Where(p => p.LocalProviderCode == localProviderCode).ToList();
            if (withCode.Count > 1)
            {
                return new HipsResponse(HipsResponseIndicator.MultipleDuplicatesFound, string.Format(HpiiConstantsResource.MultipleLocalProviders, localProviderCode));
            }

            HealthProviderIndividual holder = string.IsNullOrEmpty(hpii) ? null : providers.FirstOrDefault(p => p.HpiI == hpii && p.LocalProviderCode != localProviderCode);
            if (holder != null)
            {
                return new HipsResponse(HipsResponseIndicator.NotUnique, string.Format(HpiiConstantsResource.HpiiHeldByAnotherProvider, hpii, holder.LocalProviderCode));
            }

            HealthProviderIndividual provider = withCode.SingleOrDefault() ?? new HealthProviderIndividual
            {
                HealthProviderOrganisationNetworkId = hospital.HealthProviderOrganisationNetworkId,
                LocalProviderCode = localProviderCode
            };
            Title titleItem = ListSingleton.Instance.AllTitles.FirstOrDefault(t => string.Equals(t.Code, title, StringComparison.OrdinalIgnoreCase));
            Suffix suffixItem = ListSingleton.Instance.AllSuffixes.FirstOrDefault(s => string.Equals(s.Code, suffix, StringComparison.OrdinalIgnoreCase));
            provider.FamilyName = familyName;
            provider.GivenNames = givenNames;
            provider.TitleId = titleItem == null ? NoneId : titleItem.TitleId.Value;
            provider.SuffixId = suffixItem == null ? NoneId : suffixItem.SuffixId.Value;
            bool hpiiChanged = provider.HpiI != (string.IsNullOrEmpty(hpii) ? null : hpii);
            provider.HpiI = string.IsNullOrEmpty(hpii) ? null : hpii;
            if (hpiiChanged)
            {
                provider.HpiiStatusId = null;
                provider.HpiiLastValidated = null;
            }

            if (provider.HpiI != null && hpiiChanged && !Settings.Instance.BypassHIService)
            {
                HpiiIdentifierQuery query = new HpiiIdentifierQuery { HpiiNumber = provider.HpiI, FamilyName = familyName };
                HpiiQueryResponse validation = ValidateHpii(query, user, provider, hospital);
                if (validation.HipsResponse.Status != HipsResponseIndicator.Success)
                {
                    return validation.HipsResponse;
                }
            }
            else if (!Save(provider, user))
            {
                return new HipsResponse(HipsResponseIndicator.ApplicationApplicationError, string.Format(HpiiConstantsResource.SaveFailed, localProviderCode));
            }

            if (!string.IsNullOrEmpty(iamProviderIdentifier))
            {
                return SetIdentifiers(hospital, provider, null, iamProviderIdentifier, false, user);
            }

            return response;
        }

        /// <summary>
        /// Adds the identifiers a hospital's systems know a local provider by (its patient
        /// administration system's and its clinical systems'), or replaces those held.
        /// </summary>
        /// <param name="hospitalIdentifier">The hospital.</param>
        /// <param name="localProviderCode">The local provider code.</param>
        /// <param name="pasProviderIdentifier">The patient administration system's identifier; may be null.</param>
        /// <param name="cisProviderIdentifier">The clinical systems' identifier; may be null.</param>
        /// <param name="replace">True to replace the identifiers held; false to add only those the
        /// hospital does not hold yet.</param>
        /// <param name="user">The user the change is made for.</param>
        /// <returns>Success; InvalidHospital; ItemNotFound when no provider has the code;
        /// NotUnique when an identifier held differs and is not to be replaced;
        /// ApplicationApplicationError when the identifiers could not be saved.</returns>
        public HipsResponse AddReplaceLocalProviderIdentifier(HospitalIdentifier hospitalIdentifier, string localProviderCode, string pasProviderIdentifier, string cisProviderIdentifier, bool replace, UserDetails user)
        {
            Hospital hospital;
            HealthProviderIndividual provider;
            HipsResponse response = FindProvider(hospitalIdentifier, localProviderCode, user, out hospital, out provider);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            return SetIdentifiers(hospital, provider, pasProviderIdentifier, cisProviderIdentifier, replace, user);
        }

        /// <summary>
        /// Deactivates a local provider from a date on.
        /// </summary>
        /// <param name="hospitalIdentifier">The hospital.</param>
        /// <param name="localProviderCode">The local provider code.</param>
        /// <param name="deactivatedDate">The date the provider is deactivated; null to make the
        /// provider active again.</param>
        /// <param name="user">The user the change is made for.</param>
        /// <returns>Success; InvalidHospital; ItemNotFound when no provider has the code;
        /// ApplicationApplicationError when the provider could not be saved.</returns>
        public HipsResponse DeactivateLocalProvider(HospitalIdentifier hospitalIdentifier, string localProviderCode, DateTime? deactivatedDate, UserDetails user)
        {
            Hospital hospital;
            HealthProviderIndividual provider;
            HipsResponse response = FindProvider(hospitalIdentifier, localProviderCode, user, out hospital, out provider);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            provider.DeactivatedDate = deactivatedDate;
            if (!Save(provider, user))
            {
                return new HipsResponse(HipsResponseIndicator.ApplicationApplicationError, string.Format(HpiiConstantsResource.SaveFailed, localProviderCode));
            }

            return response;
        }

        /// <summary>
        /// Checks an HPI-I's Luhn check digit (its last digit).
        /// </summary>
        private static bool LuhnValid(string number)
        {
            int sum = 0;
            for (int i = 0; i < number.Length; i++)
            {
                int digit = number[number.Length - 1 - i] - '0';
                if (i % 2 == 1)
                {
                    digit *= 2;
                    if (digit > 9)
                    {
                        digit -= 9;
                    }
                }

                sum += digit;
            }

            return sum % 10 == 0;
        }

        /// <summary>
        /// Finds the hospital of a hospital identifier.
        /// </summary>
        private static HipsResponse FindHospital(HospitalIdentifier hospitalIdentifier, out Hospital hospital)
        {
            hospital = hospitalIdentifier == null ? null : HospitalSingleton.Value.Find(hospitalIdentifier.HospitalCode, hospitalIdentifier.HospitalCodeSystem);
            if (hospital == null)
            {
                return new HipsResponse(HipsResponseIndicator.InvalidHospital, string.Format(HpiiConstantsResource.FacilityNotFound,
                    hospitalIdentifier == null ? null : hospitalIdentifier.HospitalCode, hospitalIdentifier == null ? null : hospitalIdentifier.HospitalCodeSystem));
            }

            return new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Finds the hospital and the local provider with a code in its network.
        /// </summary>
        private static HipsResponse FindProvider(HospitalIdentifier hospitalIdentifier, string localProviderCode, UserDetails user, out Hospital hospital, out HealthProviderIndividual provider)
        {
            provider = null;
            HipsResponse response = FindHospital(hospitalIdentifier, out hospital);
            if (response.Status != HipsResponseIndicator.Success)
            {
                return response;
            }

            provider = new HealthProviderIndividualDl(user).GetAll(hospital.HealthProviderOrganisationNetworkId).FirstOrDefault(p => p.LocalProviderCode == localProviderCode);
            if (provider == null)
            {
                return new HipsResponse(HipsResponseIndicator.ItemNotFound, string.Format(HpiiConstantsResource.LocalProviderNotFound, localProviderCode));
            }

            return response;
        }

        /// <summary>
        /// Sets the identifiers a hospital's systems know a provider by.
        /// </summary>
        private static HipsResponse SetIdentifiers(Hospital hospital, HealthProviderIndividual provider, string pasProviderIdentifier, string cisProviderIdentifier, bool replace, UserDetails user)
        {
            HospitalHealthProviderIndividualDl dataAccess = new HospitalHealthProviderIndividualDl(user);
            HospitalHealthProviderIndividual identifiers = dataAccess.Get(hospital.HospitalId.Value, provider.HealthProviderIndividualId.Value);
            bool stored = identifiers != null && identifiers.HealthProviderIndividualId.HasValue;
            if (!stored)
            {
                identifiers = new HospitalHealthProviderIndividual { HospitalId = hospital.HospitalId.Value, HealthProviderIndividualId = provider.HealthProviderIndividualId };
            }

            if (replace)
            {
                identifiers.PasProviderIdentifier = string.IsNullOrEmpty(pasProviderIdentifier) ? null : pasProviderIdentifier;
                identifiers.CisProviderIdentifier = string.IsNullOrEmpty(cisProviderIdentifier) ? null : cisProviderIdentifier;
            }
            else
            {
                if (!string.IsNullOrEmpty(pasProviderIdentifier) && !string.IsNullOrEmpty(identifiers.PasProviderIdentifier) && identifiers.PasProviderIdentifier != pasProviderIdentifier
                    || !string.IsNullOrEmpty(cisProviderIdentifier) && !string.IsNullOrEmpty(identifiers.CisProviderIdentifier) && identifiers.CisProviderIdentifier != cisProviderIdentifier)
                {
                    return new HipsResponse(HipsResponseIndicator.NotUnique, string.Format(HpiiConstantsResource.IdentifierHeldAlready, provider.LocalProviderCode));
                }

                identifiers.PasProviderIdentifier = string.IsNullOrEmpty(pasProviderIdentifier) ? identifiers.PasProviderIdentifier : pasProviderIdentifier;
                identifiers.CisProviderIdentifier = string.IsNullOrEmpty(cisProviderIdentifier) ? identifiers.CisProviderIdentifier : cisProviderIdentifier;
            }

            bool saved = stored ? dataAccess.Update(identifiers) : dataAccess.Insert(identifiers);
            if (!saved)
            {
                return new HipsResponse(HipsResponseIndicator.ApplicationApplicationError, string.Format(HpiiConstantsResource.SaveFailed, provider.LocalProviderCode));
            }

            return new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Saves a provider, inserting a new one.
        /// </summary>
        private static bool Save(HealthProviderIndividual provider, UserDetails user)
        {
            HealthProviderIndividualDl dataAccess = new HealthProviderIndividualDl(user);
            return provider.HealthProviderIndividualId.HasValue ? dataAccess.Update(provider) : dataAccess.Insert(provider);
        }
    }
}
