using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.HL7.Common.DataStructure;
using HIPS.HL7.Common.Enumerators;
using HIPS.HL7.Common.Exceptions;
using HIPS.HL7.Common.Segment;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.PcehrDataStore.Schemas.Schemas;
using PatientMaster = HIPS.PcehrDataStore.Schemas.PatientMaster;

namespace HIPS.CommonBusinessLogic.HL7
{
    /// <summary>
    /// Loads the details of a patient from a message's patient identification (PID) segment, or
    /// from the demographics of a request, into the patient master and the hospital patient, and
    /// saves them; all writes go through the transaction given to the constructor, when one is.
    /// </summary>
    public class PatientLoader
    {
        /// <summary>
        /// The identifier type (CX-5) of an IHI in a patient identifier list.
        /// </summary>
        private const string IhiTypeCode = "NI";

        /// <summary>
        /// The identifier type (CX-5) of a Medicare card number (with the IRN as an eleventh digit).
        /// </summary>
        private const string MedicareTypeCode = "MC";

        /// <summary>
        /// The identifier type (CX-5) of a DVA file number.
        /// </summary>
        private const string DvaTypeCode = "DVA";

        /// <summary>
        /// The name type (XPN-7) of a legal name.
        /// </summary>
        private const string LegalNameTypeCode = "L";

        /// <summary>
        /// The name type of a patient's legal name in the data store.
        /// </summary>
        private const int LegalNameTypeId = 1;

        /// <summary>
        /// The name type of the name a patient is known by in the data store.
        /// </summary>
        private const int CurrentNameTypeId = 2;

        /// <summary>
        /// The earliest date the data store holds.
        /// </summary>
        private static readonly DateTime EarliestStoredDate = new DateTime(1753, 1, 1);

        /// <summary>
        /// The transaction the writes go through; null for none.
        /// </summary>
        private readonly SqlTransaction transaction;

        /// <summary>
        /// The user the patients are loaded for.
        /// </summary>
        private readonly UserDetails user;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientLoader"/> class whose writes go
        /// through a transaction.
        /// </summary>
        /// <param name="user">The user the patients are loaded for.</param>
        /// <param name="transaction">The transaction.</param>
        public PatientLoader(UserDetails user, SqlTransaction transaction)
        {
            this.user = user;
            this.transaction = transaction;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientLoader"/> class whose writes each
        /// commit by themselves.
        /// </summary>
        /// <param name="user">The user the patients are loaded for.</param>
        public PatientLoader(UserDetails user)
            : this(user, null)
        {
        }

        /// <summary>
        /// Finds the first identifier of a type (CX-5 holding the type's HL7 table 0203 code) in
        /// a patient identifier list.
        /// </summary>
        /// <param name="identifiers">The patient identifier list.</param>
        /// <param name="type">The type of identifier.</param>
        /// <param name="fallback">The identifier to give when the list has none of the type.</param>
        /// <returns>The identifier, or the fallback.</returns>
        public static CX IdentifierWithType(CX[] identifiers, IdentifierTypeCode type, CX fallback = null)
        {
            return IdentifierWithCode(identifiers, TypeCode(type)) ?? fallback;
        }

        /// <summary>
        /// Gets the code (HL7 table 0203) that stands for a type of identifier in CX-5: PI, PT, MR
        /// for a medical record number and MDS for the identifier of the minimum dataset.
        /// </summary>
        /// <param name="type">The type of identifier.</param>
        /// <returns>The code.</returns>
        public static string TypeCode(IdentifierTypeCode type)
        {
            switch (type)
            {
                case IdentifierTypeCode.MedicalRecordNumber:
                    return "MR";
                case IdentifierTypeCode.MinimumDataset:
                    return "MDS";
                default:
                    return type.ToString();
            }
        }

        /// <summary>
        /// Loads the patient identification of a patient administration message into the patient
        /// master (names, date of birth and death, sex, addresses, contacts, Medicare and DVA
        /// numbers) and saves it and the hospital patient, which is linked to it.
        /// </summary>
        /// <param name="pid">The patient identification segment.</param>
        /// <param name="hospital">The hospital of the message.</param>
        /// <param name="hospitalPatient">The hospital patient, new or stored.</param>
        /// <param name="patientMaster">The patient master, new or stored.</param>
        /// <param name="oldPatientMaster">A copy of the stored patient master as it was before the
        /// message; null when the patient master is new.</param>
        /// <exception cref="HL7MessageErrorException">The segment lacks details the patient needs,
        /// or the data store could not be written.</exception>
        public void Populate(PID pid, Hospital hospital, HospitalPatient hospitalPatient, PatientMaster patientMaster, out PatientMaster oldPatientMaster)
        {
            oldPatientMaster = patientMaster.PatientMasterId.HasValue ? patientMaster.Clone() : null;
            LoadPatientIdentification(pid, patientMaster, hospitalPatient.Mrn);
            Save(hospital, hospitalPatient, patientMaster);
        }

        /// <summary>
        /// Reads from the patient identification of a result message the patient's demographics
        /// and the IHI the sender gives (PID-3, type NI), which the sender vouches for as validated
        /// now.
        /// </summary>
        /// <param name="pid">The patient identification segment.</param>
        /// <param name="sendingFacility">The facility that sent the message.</param>
        /// <param name="demographic">The patient's name, date of birth, sex, and Medicare and DVA
        /// numbers.</param>
        /// <param name="validatedIhi">The IHI given; null when the message gives none.</param>
        public void CreatePatientDemographicValidatedIHI(PID pid, string sendingFacility, out Demographic demographic, out ValidatedIhi validatedIhi)
        {
            PatientMaster details = new PatientMaster();
            LoadPatientIdentification(pid, details, null);
            PatientMasterName name = details.LegalName;
            demographic = new Demographic
            {
                FamilyName = name.FamilyName,
                GivenName = name.GivenNames,
                DateOfBirth = details.DateOfBirth,
                Sex = (SexEnumerator)details.CurrentSexId,
                MedicareNumber = details.MedicareNumber,
                MedicareIrn = details.MedicareIrn,
                DvaNumber = details.DvaNumber
            };

            CX ihi = IdentifierWithCode(pid.PatientIdentifierList, IhiTypeCode);
            validatedIhi = ihi == null || string.IsNullOrWhiteSpace(ihi.ID)
                ? null
                : new ValidatedIhi(Helpers.ExtractIhi(ihi.ID.Trim()), IhiStatus.Active, IhiRecordStatus.Verified, DateTime.Now, name.FamilyName, name.GivenNames, details.DateOfBirth, (SexEnumerator)details.CurrentSexId, null, null);
        }

        /// <summary>
        /// Finds the patient of an MRN at the hospital the MRN names (or, for a new MRN, the
        /// patient already holding the IHI given), loads the patient's details into it (from the
        /// patient identification when given, else from the demographics), keeps the IHI given
        /// when the patient has none or another, and saves the patient and the hospital patient.
        /// </summary>
        /// <param name="pid">The patient identification segment; null to load the demographics.</param>
        /// <param name="mrn">The MRN, naming the hospital by its code in a code system.</param>
        /// <param name="demographic">The patient's demographics.</param>
        /// <param name="validatedIhi">The validated IHI given for the patient; may be null.</param>
        /// <param name="patientMaster">The patient master.</param>
        /// <param name="hospital">The hospital.</param>
        /// <param name="hospitalPatient">The hospital patient.</param>
        /// <param name="oldPatientMaster">A copy of the stored patient master as it was before;
        /// null when the patient master is new.</param>
        /// <param name="isExistingPatientMaster">Whether the patient master was stored before.</param>
        /// <param name="isExistingHospitalPatient">Whether the hospital patient was stored before.</param>
        /// <exception cref="HL7MessageErrorException">The hospital is unknown, the details are
        /// incomplete, or the data store could not be read or written.</exception>
        public void FindOrCreatePatient(PID pid, Mrn mrn, Demographic demographic, ValidatedIhi validatedIhi, out PatientMaster patientMaster, out Hospital hospital, out HospitalPatient hospitalPatient, out PatientMaster oldPatientMaster, out bool isExistingPatientMaster, out bool isExistingHospitalPatient)
        {
            patientMaster = null;
            hospital = HospitalSingleton.Value.Find(mrn.HospitalCode, mrn.HospitalCodeSystem);
            if (hospital == null)
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.CannotFindHospital, mrn.HospitalCode, mrn.HospitalCodeSystem));
            }

            int networkId = hospital.HealthProviderOrganisationNetworkId;
            PatientAccess patientAccess = new PatientAccess(user);
            HipsResponse response = patientAccess.HospitalPatientDataAccess.Get(hospital.HospitalId.Value, mrn.Value, out hospitalPatient, transaction);
            CheckRead(response);
            isExistingHospitalPatient = response.Status == HipsResponseIndicator.Success;

            if (isExistingHospitalPatient)
            {
                response = patientAccess.PatientMasterDataAccess.Get(hospitalPatient.PatientMasterId, networkId, out patientMaster, transaction);
                CheckRead(response);
            }
            else
            {
                hospitalPatient = new HospitalPatient { HospitalId = hospital.HospitalId.Value, Mrn = mrn.Value };
                response = validatedIhi == null || string.IsNullOrEmpty(validatedIhi.Ihi)
                    ? new HipsResponse(HipsResponseIndicator.PatientNotFound)
                    : patientAccess.PatientMasterDataAccess.GetByIhi(validatedIhi.Ihi, networkId, out patientMaster, transaction);
                CheckRead(response);
                if (response.Status != HipsResponseIndicator.Success)
                {
                    patientMaster = new PatientMaster();
                }
            }

            isExistingPatientMaster = patientMaster.PatientMasterId.HasValue;
            oldPatientMaster = isExistingPatientMaster ? patientMaster.Clone() : null;
            if (pid != null)
            {
                LoadPatientIdentification(pid, patientMaster, mrn.Value);
            }
            else
            {
                LoadDemographic(demographic, patientMaster);
            }

            Save(hospital, hospitalPatient, patientMaster);
            if (validatedIhi != null && !string.IsNullOrEmpty(validatedIhi.Ihi) && validatedIhi.Ihi != patientMaster.Ihi)
            {
                SaveValidatedIhi(validatedIhi, hospital, patientMaster);
            }
        }

        /// <summary>
        /// Finds the first identifier of a list whose type (CX-5) has a code.
        /// </summary>
        private static CX IdentifierWithCode(CX[] identifiers, string code)
        {
            return identifiers == null ? null : identifiers.FirstOrDefault(cx => cx != null && string.Equals(cx.identifiertypecode, code, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Turns a failed read of the data store into an error of the message.
        /// </summary>
        private static void CheckRead(HipsResponse response)
        {
            if (response.Status == HipsResponseIndicator.Fail)
            {
                throw new HL7MessageErrorException(response.HipsErrorMessage);
            }
        }

        /// <summary>
        /// Loads the details of a patient identification segment into a patient master.
        /// </summary>
        private void LoadPatientIdentification(PID pid, PatientMaster patientMaster, string mrn)
        {
            LoadNames(pid.PatientName, patientMaster);
            patientMaster.DateOfBirth = ReadDateOfBirth(pid.DateTimeOfBirth);
            patientMaster.CurrentSexId = SexId(pid.AdministrativeSex);
            patientMaster.DateOfDeath = ReadDateOfDeath(pid.PatientDeathDateAndTime, mrn);

            CX medicare = IdentifierWithCode(pid.PatientIdentifierList, MedicareTypeCode);
            if (medicare != null && !string.IsNullOrWhiteSpace(medicare.ID))
            {
                string number = medicare.ID.Trim();
                patientMaster.MedicareNumber = number.Length > 10 ? number.Substring(0, 10) : number;
                patientMaster.MedicareIrn = number.Length > 10 ? number.Substring(10) : null;
            }

            CX dva = IdentifierWithCode(pid.PatientIdentifierList, DvaTypeCode);
            if (dva != null && !string.IsNullOrWhiteSpace(dva.ID))
            {
                patientMaster.DvaNumber = dva.ID.Trim();
            }

            LoadAddresses(pid.PatientAddress, patientMaster);
            patientMaster.Contacts = LoadContacts(pid.PhoneNumberHome, patientMaster.Contacts);
        }

        /// <summary>
        /// Loads the demographics of a request into a patient master.
        /// </summary>
        private void LoadDemographic(Demographic demographic, PatientMaster patientMaster)
        {
            if (demographic == null || string.IsNullOrWhiteSpace(demographic.FamilyName))
            {
                throw new HL7MessageErrorException(ConstantsResource.NoLegalNameForPatient);
            }

            patientMaster.SetNewCurrentName(null, demographic.GivenName, demographic.FamilyName, null);
            patientMaster.DateOfBirth = demographic.DateOfBirth;
            patientMaster.CurrentSexId = demographic.Sex == SexEnumerator.Unspecfied ? (int)SexEnumerator.NotStated : (int)demographic.Sex;
            patientMaster.MedicareNumber = demographic.MedicareNumber;
            patientMaster.MedicareIrn = demographic.MedicareIrn;
            patientMaster.DvaNumber = demographic.DvaNumber;
        }

        /// <summary>
        /// Replaces the names of a patient master with those of the message: its legal name (type
        /// L) and the name it is known by (the first other name); the stored name of each kind is
        /// kept and changed.
        /// </summary>
        private static void LoadNames(XPN[] names, PatientMaster patientMaster)
        {
            List<XPN> given = names.Where(n => n != null && n.familyname != null && !string.IsNullOrWhiteSpace(n.familyname.familyname)).ToList();
            if (given.Count == 0)
            {
                throw new HL7MessageErrorException(ConstantsResource.NoLegalNameForPatient);
            }

            XPN legal = given.FirstOrDefault(n => n.nametypecode == LegalNameTypeCode);
            XPN current = given.FirstOrDefault(n => n.nametypecode != LegalNameTypeCode);
            List<PatientMasterName> loaded = new List<PatientMasterName>();
            if (legal != null)
            {
                loaded.Add(ToName(legal, LegalNameTypeId, patientMaster));
            }

            if (current != null)
            {
                loaded.Add(ToName(current, CurrentNameTypeId, patientMaster));
            }

            patientMaster.Names = loaded;
        }

        /// <summary>
        /// Makes the stored name of a kind (reusing the patient's stored one of that kind) from a
        /// name of the message.
        /// </summary>
        private static PatientMasterName ToName(XPN name, int nameTypeId, PatientMaster patientMaster)
        {
            PatientMasterName stored = patientMaster.Names.FirstOrDefault(n => n.NameTypeId == nameTypeId) ?? new PatientMasterName { NameTypeId = nameTypeId };
            stored.PatientMasterId = patientMaster.PatientMasterId ?? 0;
            stored.FamilyName = name.familyname.familyname.Trim();
            stored.GivenNames = string.Join(" ", new[] { name.givenname, name.secondandfurthergivennamesorinitialsthereof }.Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n.Trim()));
            Title title = ListSingleton.Instance.AllTitles.FirstOrDefault(t => string.Equals(t.Code, name.prefix, StringComparison.OrdinalIgnoreCase));
            Suffix suffix = ListSingleton.Instance.AllSuffixes.FirstOrDefault(s => string.Equals(s.Code, name.suffix, StringComparison.OrdinalIgnoreCase));
            stored.TitleId = title == null ? null : title.TitleId;
            stored.SuffixId = suffix == null ? null : suffix.SuffixId;
            return stored;
        }

        /// <summary>
        /// Reads the date of birth (PID-7), which must be given, valid, and between the earliest
        /// date the data store holds and today.
        /// </summary>
        private static DateTime ReadDateOfBirth(TS dateTimeOfBirth)
        {
            DateTime? dateOfBirth;
            try
            {
                dateOfBirth = dateTimeOfBirth == null ? null : dateTimeOfBirth.TimestampValue;
            }
            catch (HL7MessageErrorException ex)
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.InvalidDateOfBirth, ex.Message));
            }

            if (!dateOfBirth.HasValue)
            {
                throw new HL7MessageErrorException(ConstantsResource.NoDateOfBirthForPatient);
            }

            if (dateOfBirth.Value < EarliestStoredDate || dateOfBirth.Value.Date > DateTime.Today)
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.DateOfBirthOutOfRange, dateOfBirth.Value));
            }

            return dateOfBirth.Value.Date;
        }

        /// <summary>
        /// Reads the date of death (PID-29); one before the earliest date the data store holds is
        /// logged and left out.
        /// </summary>
        private DateTime? ReadDateOfDeath(TS patientDeathDateAndTime, string mrn)
        {
            DateTime? dateOfDeath = patientDeathDateAndTime == null ? null : patientDeathDateAndTime.TimestampValue;
            if (dateOfDeath.HasValue && dateOfDeath.Value < EarliestStoredDate)
            {
                EventLogger.WriteLog(
                    ConstantsResource.InfoMessageDateOfDeathBeforeSQLDateMin,
                    new Exception(string.Format(ConstantsResource.InfoMessageDateOfDeathBeforeSQLDateMinEx, dateOfDeath.Value, mrn, EarliestStoredDate)),
                    user,
                    LogMessage.InfoMessageDateOfDeathBeforeSQLDateMin);
                return null;
            }

            return dateOfDeath;
        }

        /// <summary>
        /// Gets the data store's sex of an administrative sex code (PID-8); one not known is Not
        /// stated.
        /// </summary>
        private static int SexId(string administrativeSex)
        {
            Sex sex = ListSingleton.Instance.AllSexes.FirstOrDefault(s => string.Equals(s.Code, administrativeSex, StringComparison.OrdinalIgnoreCase));
            return sex == null ? (int)SexEnumerator.NotStated : sex.SexId.Value;
        }

        /// <summary>
        /// Replaces the addresses of a patient master with those of the message, keeping a stored
        /// address of the same type, lines, place and postcode.
        /// </summary>
        private static void LoadAddresses(XAD[] addresses, PatientMaster patientMaster)
        {
            List<Address> loaded = new List<Address>();
            foreach (XAD xad in addresses.Where(a => a != null && !string.IsNullOrWhiteSpace(a.streetaddress)))
            {
                AddressType type = ListSingleton.Instance.AllAddressTypes.FirstOrDefault(t => string.Equals(t.Code, string.IsNullOrWhiteSpace(xad.addresstype) ? ConstantsResource.DefaultAddressTypeCode : xad.addresstype, StringComparison.OrdinalIgnoreCase));
                string countryText = string.IsNullOrWhiteSpace(xad.country) ? ConstantsResource.DefaultCountryCode : xad.country.Trim();
                Country country = ListSingleton.Instance.AllCountries.FirstOrDefault(c => string.Equals(c.Code, countryText, StringComparison.OrdinalIgnoreCase) || string.Equals(c.Description, countryText, StringComparison.OrdinalIgnoreCase));
                State state = ListSingleton.Instance.AllStates.FirstOrDefault(s => string.Equals(s.Code, xad.stateorprovince, StringComparison.OrdinalIgnoreCase));
                Address address = new Address
                {
                    AddressLine1 = xad.streetaddress.Trim(),
                    AddressLine2 = string.IsNullOrWhiteSpace(xad.otherdesignation) ? null : xad.otherdesignation.Trim(),
                    PlaceName = string.IsNullOrWhiteSpace(xad.city) ? null : xad.city.Trim(),
                    AustralianStateId = state == null ? null : state.StateId,
                    InternationalStateCode = state == null && !string.IsNullOrWhiteSpace(xad.stateorprovince) ? xad.stateorprovince.Trim() : null,
                    PostCode = string.IsNullOrWhiteSpace(xad.ziporpostalcode) ? null : xad.ziporpostalcode.Trim(),
                    CountryId = country == null ? null : country.CountryId,
                    AddressTypeId = type == null ? null : type.AddressTypeId
                };
                Address stored = patientMaster.Addresses.FirstOrDefault(a => a.AddressTypeId == address.AddressTypeId
                    && a.AddressLine1 == address.AddressLine1 && a.AddressLine2 == address.AddressLine2
                    && a.PlaceName == address.PlaceName && a.PostCode == address.PostCode);
                if (stored != null)
                {
                    address.AddressId = stored.AddressId;
                    address.DateModified = stored.DateModified;
                }

                loaded.Add(address);
            }

            patientMaster.Addresses = loaded;
        }

        /// <summary>
        /// Makes the contacts of a patient from the telephone numbers and email addresses of the
        /// message, each written as its use and number; a stored contact with the same text is kept.
        /// </summary>
        private static List<Contact> LoadContacts(XTN[] numbers, List<Contact> stored)
        {
            List<Contact> loaded = new List<Contact>();
            foreach (XTN xtn in numbers.Where(n => n != null))
            {
                string number = !string.IsNullOrWhiteSpace(xtn.telephonenumber) ? xtn.telephonenumber : xtn.emailaddress;
                if (string.IsNullOrWhiteSpace(number))
                {
                    continue;
                }

                string detail = string.Format(ConstantsResource.ContactDetailsFormat, xtn.telecommunicationusecode, number.Trim());
                loaded.Add(stored.FirstOrDefault(c => c.Detail == detail) ?? new Contact { Detail = detail });
            }

            return loaded;
        }

        /// <summary>
        /// Saves the patient master (inserting a new one) and the hospital patient, linked to it.
        /// </summary>
        private void Save(Hospital hospital, HospitalPatient hospitalPatient, PatientMaster patientMaster)
        {
            PatientMasterDl patientMasterDl = new PatientMasterDl(user);
            bool saved = patientMaster.PatientMasterId.HasValue ? patientMasterDl.Update(patientMaster, transaction) : patientMasterDl.Insert(patientMaster, transaction);
            if (!saved)
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError, patientMasterDl.GetType().FullName));
            }

            HospitalPatientDl hospitalPatientDl = new HospitalPatientDl(user);
            hospitalPatient.HospitalId = hospital.HospitalId.Value;
            hospitalPatient.PatientMasterId = patientMaster.PatientMasterId.Value;
            saved = hospitalPatient.PatientId.HasValue ? hospitalPatientDl.Update(hospitalPatient, transaction) : hospitalPatientDl.Insert(hospitalPatient, transaction);
            if (!saved)
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError, hospitalPatientDl.GetType().FullName));
            }
        }

        /// <summary>
        /// Keeps a validated IHI given for a patient, with the details it was registered with, in
        /// the hospital's network.
        /// </summary>
        private void SaveValidatedIhi(ValidatedIhi validatedIhi, Hospital hospital, PatientMaster patientMaster)
        {
            PatientMasterIhi patientMasterIhi = new PatientMasterIhi
            {
                PatientMasterId = patientMaster.PatientMasterId,
                HealthProviderOrganisationNetworkId = hospital.HealthProviderOrganisationNetworkId,
                Ihi = validatedIhi.Ihi,
                IhiStatusId = (int)validatedIhi.IhiStatus,
                IhiRecordStatusId = (int)validatedIhi.IhiRecordStatus,
                RegisteredFamilyName = validatedIhi.FamilyName,
                RegisteredGivenName = validatedIhi.GivenName,
                RegisteredSexId = (int)validatedIhi.Sex,
                RegisteredDateOfBirth = validatedIhi.DateOfBirth,
                DateLastValidated = validatedIhi.IhiLastValidated,
                MedicareNumber = patientMaster.MedicareNumber,
                MedicareNumberSequence = patientMaster.MedicareIrn,
                DvaNumber = patientMaster.DvaNumber,
                DateOfBirth = patientMaster.DateOfBirth
            };
            PatientMasterIhiDl dataAccess = new PatientMasterIhiDl(user);
            if (!dataAccess.Update(patientMasterIhi, transaction))
            {
                throw new HL7MessageErrorException(string.Format(ConstantsResource.DatabaseError, dataAccess.GetType().FullName));
            }

            patientMaster.Ihi = patientMasterIhi.Ihi;
            patientMaster.IhiStatusId = patientMasterIhi.IhiStatusId;
            patientMaster.IhiRecordStatusId = patientMasterIhi.IhiRecordStatusId;
            patientMaster.IhiLastValidated = patientMasterIhi.DateLastValidated;
            patientMaster.RegisteredFamilyName = patientMasterIhi.RegisteredFamilyName;
            patientMaster.RegisteredGivenName = patientMasterIhi.RegisteredGivenName;
            patientMaster.RegisteredSexId = patientMasterIhi.RegisteredSexId;
            patientMaster.RegisteredDateOfBirth = validatedIhi.DateOfBirth;
        }
    }
}
