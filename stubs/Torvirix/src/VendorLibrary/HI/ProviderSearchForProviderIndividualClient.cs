// Stand-in for the Torvirix vendor library (HI service): the provider individual (HPI-I) search.
// The national HI service cannot be reached here, so the search is answered from the registry in
// Data/providers.xml: an identifier search by HPI-I or registration ID with the family name, or a
// demographic search by family name, sex, date of birth and address; given names, when sent, must
// be the registered given names.
using System;
using System.Collections.Generic;
using System.Linq;
using torvirix.mcaR50.ProviderSearchForProviderIndividual;
using Torvirix.VendorLibrary.Common;

namespace Torvirix.VendorLibrary.HI
{
    /// <summary>
    /// Searches the HI service for a provider individual's HPI-I.
    /// </summary>
    public class ProviderSearchForProviderIndividualClient
    {
        /// <summary>
        /// Searches for the provider individual the criteria describe. A search that finds no one,
        /// or more than one, or whose criteria are invalid, returns a result without an HPI-I and
        /// with an error service message; a resolved HPI-I comes back with a warning.
        /// </summary>
        /// <param name="request">The search criteria.</param>
        /// <returns>The search response.</returns>
        public searchForProviderIndividualResponse SearchForProviderIndividual(searchForProviderIndividual request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            string hpii = HealthIdentifier.Unqualify(request.hpiiNumber);
            string registrationId = request.registrationId.IsNullOrEmptyWhitespace() ? null : request.registrationId.Trim();
            bool identifierSearch = hpii != null || registrationId != null;

            string invalid = null;
            if (request.familyName.IsNullOrEmptyWhitespace())
            {
                invalid = "The family name must be given.";
            }
            else if (hpii != null && registrationId != null)
            {
                invalid = "Only one of HPI-I number and registration ID may be given.";
            }
            else if (hpii != null && !HealthIdentifier.IsValid(hpii, HealthIdentifier.HpiiPrefix))
            {
                invalid = "The HPI-I number " + hpii + " is not a valid HPI-I.";
            }
            else if (!identifierSearch && (!request.sexSpecified || !request.dateOfBirthSpecified))
            {
                invalid = "A demographic search needs the sex and date of birth.";
            }
            else if (!identifierSearch && (request.australianAddress == null) == (request.internationalAddress == null))
            {
                invalid = "A demographic search needs either an Australian or an international address.";
            }
            if (invalid != null)
            {
                return Respond(new searchForProviderIndividualResult(), SeverityType.Error, HiServiceMessageCode.InvalidCriteria, invalid);
            }

            string[] givenNames = (request.givenName ?? new string[0])
                .Where(n => !n.IsNullOrEmptyWhitespace()).Select(n => n.Trim()).ToArray();
            AustralianAddressType address = request.australianAddress;

            List<RegisteredProvider> matches = HiRegistry.Providers
                .Where(p => hpii == null || p.Hpii == hpii)
                .Where(p => registrationId == null || string.Equals(p.RegistrationId, registrationId, StringComparison.OrdinalIgnoreCase))
                .Where(p => Same(p.FamilyName, request.familyName))
                .Where(p => givenNames.Length == 0 || (p.GivenNames.Length == givenNames.Length && p.GivenNames.Zip(givenNames, Same).All(s => s)))
                .Where(p => !request.dateOfBirthSpecified || p.DateOfBirth == request.dateOfBirth.Date)
                .Where(p => !request.sexSpecified || p.Sex == request.sex.ToString())
                .Where(p => !request.stateSpecified || p.State == request.state.ToString())
                .Where(p => request.postcode.IsNullOrEmptyWhitespace() || Same(p.Postcode, request.postcode))
                .Where(p => request.internationalAddress == null)
                .Where(p => address == null || (p.State == address.state.ToString()
                    && (address.postcode.IsNullOrEmptyWhitespace() || Same(p.Postcode, address.postcode))
                    && (address.suburb.IsNullOrEmptyWhitespace() || Same(p.Suburb, address.suburb))
                    && (address.streetName.IsNullOrEmptyWhitespace() || Same(p.StreetName, address.streetName))))
                .ToList();

            if (matches.Count == 0)
            {
                return Respond(new searchForProviderIndividualResult(), SeverityType.Error, HiServiceMessageCode.NoMatch, "No provider individual was found for the search criteria.");
            }
            if (matches.Count > 1)
            {
                return Respond(new searchForProviderIndividualResult(), SeverityType.Error, HiServiceMessageCode.MoreThanOneMatch, "More than one provider individual matches the search criteria.");
            }

            RegisteredProvider provider = matches[0];
            StateType state = (StateType)Enum.Parse(typeof(StateType), provider.State);
            searchForProviderIndividualResult result = new searchForProviderIndividualResult
            {
                hpiiNumber = HIQualifiers.HPIIQualifier + provider.Hpii,
                registrationId = provider.RegistrationId,
                status = provider.Status,
                familyName = provider.FamilyName,
                givenName = provider.GivenNames,
                dateOfBirth = provider.DateOfBirth,
                dateOfBirthSpecified = true,
                sex = (SexType)Enum.Parse(typeof(SexType), provider.Sex),
                sexSpecified = true,
                state = state,
                stateSpecified = true,
                postcode = provider.Postcode,
                australianAddress = identifierSearch ? null : new AustralianAddressType
                {
                    streetNumber = provider.StreetNumber,
                    streetName = provider.StreetName,
                    suburb = provider.Suburb,
                    state = state,
                    postcode = provider.Postcode
                }
            };

            if (provider.Resolved)
            {
                return Respond(result, SeverityType.W, HiServiceMessageCode.Resolved, "The HPI-I has been resolved to another HPI-I and is withdrawn from view.");
            }
            return new searchForProviderIndividualResponse { searchForProviderIndividualResult = result };
        }

        private static bool Same(string registered, string given)
        {
            return string.Equals((registered ?? string.Empty).Trim(), (given ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static searchForProviderIndividualResponse Respond(searchForProviderIndividualResult result, SeverityType severity, string code, string reason)
        {
            result.serviceMessages = new ServiceMessagesType
            {
                highestSeverity = severity,
                serviceMessage = new[] { new ServiceMessageType { code = code, severity = severity, reason = reason } }
            };
            return new searchForProviderIndividualResponse { searchForProviderIndividualResult = result };
        }
    }
}
