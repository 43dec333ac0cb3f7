// Stand-in for the Torvirix vendor library (HI service): the consumer IHI search. The national HI
// service cannot be reached here, so the search is answered from the registry in Data/people.xml:
// by IHI, Medicare card (with IRN) or DVA file number, or by demographics alone, and always
// checked against the family name, date of birth and sex given (and the given name if any).
using System;
using System.Collections.Generic;
using System.Linq;
using torvirix.draviTro.ConsumerSearchIHI;
using Torvirix.VendorLibrary.Common;

namespace Torvirix.VendorLibrary.HI
{
    /// <summary>
    /// Searches the HI service for a person's IHI.
    /// </summary>
    public class ConsumerSearchIHIClient
    {
        /// <summary>
        /// Searches for the IHI of the person the criteria describe. A search that finds no one,
        /// or more than one, or whose criteria are invalid, returns a result without an IHI and
        /// with an error service message.
        /// </summary>
        /// <param name="request">The search criteria.</param>
        /// <returns>The search response.</returns>
        public searchIHIResponse SearchIHI(searchIHI request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            string ihi = HealthIdentifier.Unqualify(request.ihiNumber);
            string medicare = string.IsNullOrWhiteSpace(request.medicareCardNumber) ? null : request.medicareCardNumber.Trim();
            string dva = string.IsNullOrWhiteSpace(request.dvaFileNumber) ? null : request.dvaFileNumber.Trim();

            string invalid = null;
            if (new[] { ihi, medicare, dva }.Count(n => n != null) > 1)
            {
                invalid = "Only one of IHI number, Medicare card number and DVA file number may be given.";
            }
            else if (request.familyName.IsNullOrEmptyWhitespace() || request.dateOfBirth == default(DateTime))
            {
                invalid = "The family name and date of birth must be given.";
            }
            else if (ihi != null && !HealthIdentifier.IsValid(ihi, HealthIdentifier.IhiPrefix))
            {
                invalid = "The IHI number " + ihi + " is not a valid IHI.";
            }
            else if (medicare != null && !HealthIdentifier.IsValidMedicareCardNumber(medicare))
            {
                invalid = "The Medicare card number " + medicare + " is not valid.";
            }
            if (invalid != null)
            {
                return Respond(HiServiceMessageCode.InvalidCriteria, invalid);
            }

            List<RegisteredPerson> matches = HiRegistry.People
                .Where(p => ihi == null || p.Ihi == ihi)
                .Where(p => medicare == null || (p.MedicareCardNumber == medicare && (request.medicareIRN.IsNullOrEmptyWhitespace() || p.MedicareIrn == request.medicareIRN.Trim())))
                .Where(p => dva == null || string.Equals(p.DvaFileNumber, dva, StringComparison.OrdinalIgnoreCase))
                .Where(p => SameName(p.FamilyName, request.familyName))
                .Where(p => request.givenName.IsNullOrEmptyWhitespace() || SameName(p.GivenName, request.givenName))
                .Where(p => p.DateOfBirth == request.dateOfBirth.Date)
                .Where(p => p.Sex == request.sex.ToString())
                .ToList();

            if (matches.Count == 0)
            {
                return Respond(HiServiceMessageCode.NoMatch, "No IHI was found for the search criteria.");
            }
            if (matches.Count > 1)
            {
                return Respond(HiServiceMessageCode.MoreThanOneMatch, "More than one IHI matches the search criteria.");
            }

            RegisteredPerson person = matches[0];
            searchIHIResult result = new searchIHIResult
            {
                ihiNumber = HIQualifiers.IHIQualifier + person.Ihi,
                medicareCardNumber = medicare == null ? null : person.MedicareCardNumber,
                medicareIRN = medicare == null ? null : person.MedicareIrn,
                dvaFileNumber = dva == null ? null : person.DvaFileNumber,
                ihiStatus = (IHIStatusType)Enum.Parse(typeof(IHIStatusType), person.Status),
                ihiStatusSpecified = true,
                ihiRecordStatus = (IHIRecordStatusType)Enum.Parse(typeof(IHIRecordStatusType), person.RecordStatus),
                ihiRecordStatusSpecified = true,
                familyName = person.FamilyName,
                givenName = person.GivenName,
                dateOfBirth = person.DateOfBirth,
                dateOfBirthSpecified = true,
                sex = (SexType)Enum.Parse(typeof(SexType), person.Sex),
                sexSpecified = true,
                dateOfDeath = person.DateOfDeath ?? default(DateTime),
                dateOfDeathSpecified = person.DateOfDeath.HasValue
            };
            return new searchIHIResponse { searchIHIResult = result };
        }

        private static bool SameName(string registered, string given)
        {
            return string.Equals((registered ?? string.Empty).Trim(), (given ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static searchIHIResponse Respond(string code, string reason)
        {
            searchIHIResult result = new searchIHIResult();
            result.serviceMessages = new ServiceMessagesType
            {
                highestSeverity = SeverityType.Error,
                serviceMessage = new[] { new ServiceMessageType { code = code, severity = SeverityType.Error, reason = reason } }
            };
            return new searchIHIResponse { searchIHIResult = result };
        }
    }
}
