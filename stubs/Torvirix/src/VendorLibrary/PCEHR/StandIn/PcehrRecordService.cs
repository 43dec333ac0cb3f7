// Stand-in for the Torvirix vendor library (PCEHR): the record services of the PCEHR stand-in:
// whether a record exists, gaining access to it, and registering a new one. Every answer is
// worked out from the request, the store and the HI registry (Data/people.xml).
using System;
using System.Linq;
using System.Security.Cryptography;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.HI;
using Torvirix.VendorLibrary.PCEHR.DoesPCEHRExist;
using Torvirix.VendorLibrary.PCEHR.GainPCEHRAccess;
using Torvirix.VendorLibrary.PCEHR.RegisterPCEHR;

namespace Torvirix.VendorLibrary.PCEHR.StandIn
{
    /// <summary>
    /// The PCEHR stand-in's record services.
    /// </summary>
    internal static class PcehrRecordService
    {
        /// <summary>The response code of a successful answer.</summary>
        internal const string Success = "PCEHR_SUCCESS";

        private const string IvcCharacters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        /// <summary>
        /// Whether the record of the header's IHI exists and is advertised, and what the header's
        /// organisation needs to gain access to it.
        /// </summary>
        internal static doesPCEHRExistResponse DoesPcehrExist(CommonPcehrHeader header)
        {
            string ihi = PcehrRules.CheckHeader(header, true);
            string organisation = PcehrRules.Organisation(header);
            return PcehrStore.Use(false, store =>
            {
                StoredRecord record = store.FindRecord(ihi);
                doesPCEHRExistResponse response = new doesPCEHRExistResponse { PCEHRExists = record != null && record.Advertised };
                if (response.PCEHRExists)
                {
                    response.accessCodeRequiredSpecified = true;
                    response.accessCodeRequired = PcehrRules.FindAccess(record, organisation, DateTime.UtcNow) != null
                        ? doesPCEHRExistResponseAccessCodeRequired.AccessGranted
                        : record.AccessCode != null ? doesPCEHRExistResponseAccessCodeRequired.WithCode : doesPCEHRExistResponseAccessCodeRequired.WithoutCode;
                }
                return response;
            });
        }

        /// <summary>
        /// Grants the header's organisation access to the record of the header's IHI: without a
        /// code when the record needs none, with the record's access code, or in an emergency for
        /// a limited time.
        /// </summary>
        internal static responseStatusType GainAccess(CommonPcehrHeader header, gainPCEHRAccessPCEHRRecord request, out gainPCEHRAccessResponseIndividual individual)
        {
            string ihi = PcehrRules.CheckHeader(header, true);
            string organisation = PcehrRules.Organisation(header);
            gainPCEHRAccessPCEHRRecordAuthorisationDetails details = request == null ? null : request.authorisationDetails;
            DateTime now = DateTime.UtcNow;

            string kind = PcehrStore.Use(true, store =>
            {
                StoredRecord record = PcehrRules.RequireRecord(store, ihi);
                string granted;
                DateTime? expires = null;
                if (details != null && details.accessType == gainPCEHRAccessPCEHRRecordAuthorisationDetailsAccessType.EmergencyAccess)
                {
                    granted = StoredAccess.Emergency;
                    expires = now + PcehrRules.EmergencyAccessPeriod;
                }
                else if (record.AccessCode == null)
                {
                    granted = StoredAccess.WithoutCode;
                }
                else if (details == null || details.accessCode.IsNullOrEmptyWhitespace())
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_5102, "The PCEHR of " + ihi + " needs an access code.");
                }
                else if (details.accessCode.Trim() != record.AccessCode)
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_5103, "The access code given for the PCEHR of " + ihi + " is wrong.");
                }
                else
                {
                    granted = StoredAccess.WithCode;
                }

                StoredAccess access = record.Access.FirstOrDefault(a => a.Organisation == organisation);
                if (access == null)
                {
                    access = new StoredAccess { Organisation = organisation };
                    record.Access.Add(access);
                }
                bool keepsLongerAccess = access.IsValidAt(now) && !access.Expires.HasValue && granted == StoredAccess.Emergency;
                if (!keepsLongerAccess)
                {
                    access.Kind = granted;
                    access.Granted = now;
                    access.Expires = expires;
                }
                return granted;
            });

            RegisteredPerson person = PcehrRules.Person(ihi);
            individual = new gainPCEHRAccessResponseIndividual
            {
                ihiNumber = HIQualifiers.IHIQualifier + ihi,
                demographics = person == null ? null : new gainPCEHRAccessResponseIndividualDemographics
                {
                    familyName = person.FamilyName,
                    givenName = new[] { person.GivenName },
                    sex = person.Sex,
                    dateOfBirth = person.DateOfBirth
                }
            };
            return new responseStatusType
            {
                code = Success,
                description = kind == StoredAccess.Emergency ? "Emergency access granted for " + PcehrRules.EmergencyAccessPeriod.TotalDays + " days." : "Access granted.",
                details = kind
            };
        }

        /// <summary>
        /// Registers the individual (the header's IHI, or else the individual the demographics in
        /// the request identify) for a new PCEHR, alone or as a dependant of a representative.
        /// </summary>
        internal static registerPCEHRResponse Register(CommonPcehrHeader header, registerPCEHR request)
        {
            string ihi = PcehrRules.CheckHeader(header, false);
            DateTime today = DateTime.Today;
            RegisteredPerson person;
            if (ihi != null)
            {
                person = PcehrRules.Person(ihi);
            }
            else
            {
                registerPCEHRIndividualDemographics demographics = request == null || request.individual == null ? null : request.individual.demographics;
                person = demographics == null ? null : Match(demographics.name, demographics.dateOfBirth, demographics.sex, demographics.medicareCardNumber, demographics.medicareIRN, demographics.dvaFileNumber);
            }
            if (person == null)
            {
                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0501, "The individual to register could not be identified.");
            }
            if (person.Status != "Active")
            {
                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0505, "The IHI " + person.Ihi + " is " + person.Status.ToLowerInvariant() + ".");
            }

            registerPCEHRAssertions assertions = request.assertions;
            if (assertions == null || !assertions.acceptedTermsAndConditions)
            {
                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0506, "The terms and conditions were not accepted.");
            }
            foreach (registerPCEHRAssertionsDocumentType type in Enum.GetValues(typeof(registerPCEHRAssertionsDocumentType)))
            {
                if (assertions.documentConsent == null || !assertions.documentConsent.Any(d => d.type == type))
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0506, "No consent or opt-out was given for " + type + " documents.");
                }
            }

            RegisteredPerson representative = null;
            int age = PcehrRules.Age(person.DateOfBirth, today);
            if (request.representative == null)
            {
                if (age < 14)
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0504, "An individual under 14 must be registered by a representative.");
                }
            }
            else
            {
                registerPCEHRRepresentativeDemographics demographics = request.representative.demographics;
                representative = demographics == null ? null : Match(demographics.name, demographics.dateOfBirth, demographics.sex, demographics.medicareCardNumber, demographics.medicareIRN, demographics.dvaFileNumber);
                if (age >= 18)
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0504, "An individual of 18 or more cannot be registered as a dependant.");
                }
                if (representative == null || representative.Status != "Active")
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0503, "The representative could not be identified.");
                }
                if (!assertions.representativeDeclarationSpecified || !assertions.representativeDeclaration)
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0503, "The representative did not declare being authorised to represent the dependant.");
                }
                if (representative.DateOfBirth.AddYears(14) > person.DateOfBirth)
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0503, "The representative must be at least 14 years older than the dependant.");
                }
            }

            StoredRecord registered = PcehrStore.Use(true, store =>
            {
                if (store.FindRecord(person.Ihi) != null)
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0502, "The individual " + person.Ihi + " already has a PCEHR.");
                }
                StoredRecord record = new StoredRecord
                {
                    Ihi = person.Ihi,
                    Advertised = true,
                    Registered = DateTime.UtcNow,
                    RepresentativeIhi = representative == null ? null : representative.Ihi,
                    IvcCode = NewIvcCode(),
                    IvcExpiry = DateTime.UtcNow.Date.AddDays(90)
                };
                store.Records.Add(record);
                return record;
            });

            return new registerPCEHRResponse
            {
                responseStatus = new responseStatusType
                {
                    code = Success,
                    description = representative == null ? "The PCEHR was registered." : "The PCEHR was registered for the dependant of " + representative.Ihi + "."
                },
                individual = new registerPCEHRResponseIndividual
                {
                    ihiNumber = HIQualifiers.IHIQualifier + person.Ihi,
                    name = new RegisterPCEHR.nameTypeSupp { familyName = person.FamilyName, givenName = new[] { person.GivenName } }
                },
                ivcDetails = new registerPCEHRResponseIvcDetails { ivcCode = registered.IvcCode, expiryDate = registered.IvcExpiry.Value }
            };
        }

        /// <summary>
        /// The one person of the HI registry that the demographics describe: same family name,
        /// date of birth and sex, a given name among the ones sent, and the Medicare card (with
        /// IRN when sent) or DVA file number sent.
        /// </summary>
        private static RegisteredPerson Match(RegisterPCEHR.nameTypeSupp name, DateTime dateOfBirth, sex sex, string medicareCardNumber, string medicareIrn, string dvaFileNumber)
        {
            if (name == null || name.familyName.IsNullOrEmptyWhitespace())
            {
                return null;
            }
            string sexCode = sex == RegisterPCEHR.sex.MALE ? "M" : sex == RegisterPCEHR.sex.FEMALE ? "F" : sex == RegisterPCEHR.sex.UNDETERMINED ? "I" : "N";
            RegisteredPerson[] matches = HiRegistry.People
                .Where(p => Same(p.FamilyName, name.familyName) && p.DateOfBirth == dateOfBirth.Date && p.Sex == sexCode)
                .Where(p => name.givenName == null || name.givenName.Length == 0 || name.givenName.Any(g => Same(p.GivenName, g)))
                .Where(p => medicareCardNumber.IsNullOrEmptyWhitespace() || (p.MedicareCardNumber == medicareCardNumber.Trim() && (medicareIrn.IsNullOrEmptyWhitespace() || p.MedicareIrn == medicareIrn.Trim())))
                .Where(p => dvaFileNumber.IsNullOrEmptyWhitespace() || Same(p.DvaFileNumber, dvaFileNumber))
                .Where(p => !medicareCardNumber.IsNullOrEmptyWhitespace() || !dvaFileNumber.IsNullOrEmptyWhitespace())
                .ToArray();
            return matches.Length == 1 ? matches[0] : null;
        }

        private static bool Same(string registered, string given)
        {
            return string.Equals((registered ?? string.Empty).Trim(), (given ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static string NewIvcCode()
        {
            byte[] random = new byte[8];
            using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(random);
            }
            return new string(random.Select(b => IvcCharacters[b % IvcCharacters.Length]).ToArray());
        }
    }
}
