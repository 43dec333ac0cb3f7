using System;
using HIPS.CommonBusinessLogic.HL7;
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using Xunit;

namespace HIPS.CommonBusinessLogic.Tests
{
    /// <summary>
    /// The IHI search by number that registering and revalidating patients rest on: an IHI found
    /// is kept for the patient, none found leaves the patient without one, and an IHI that no
    /// longer matches the patient's details is kept and flagged. The HI Service is the stand-in's
    /// registry (Torvirix Data/people.xml); the patients are stored in the PcehrDataStore, loaded
    /// afresh for the run (as build-and-test.sh loads it): a person registered again in a store that
    /// kept the last run's patients is a duplicate patient, which outranks the mismatch.
    /// </summary>
    public class IhiSearchTests
    {
        private static readonly UserDetails User = new UserDetails { Role = UserRole.AuthorisedEmployee };

        [Fact]
        public void IhiFoundByMedicareNumberIsKeptForThePatient()
        {
            Hospital hospital;
            PatientMaster patient = NewPatient("Citizen", "Jane", new DateTime(1975, 3, 14), SexEnumerator.Female, "3000000121", "1", out hospital);

            string ihi = new PatientRegistration().RegisterPatient(patient, hospital, User, false);

            Assert.Equal("8003601000000112", ihi);
            Assert.Equal("8003601000000112", patient.Ihi);
            Assert.Equal((int)IhiRecordStatus.Verified, patient.IhiRecordStatusId);
            Assert.Equal("8003601000000112", Stored(patient, hospital).Ihi);
        }

        [Fact]
        public void NoIhiFoundLeavesThePatientWithoutOne()
        {
            Hospital hospital;
            PatientMaster patient = NewPatient("Known", "Nobody", new DateTime(1980, 1, 1), SexEnumerator.Male, "2000000021", "1", out hospital);

            string ihi = new PatientRegistration().RegisterPatient(patient, hospital, User, false);

            Assert.Null(ihi);
            Assert.Null(patient.Ihi);
            Assert.Equal(-1, patient.IhiStatusId);
            Assert.Null(Stored(patient, hospital).Ihi);
        }

        [Fact]
        public void IhiThatNoLongerMatchesThePatientIsKeptAsADemographicMismatch()
        {
            Hospital hospital;
            PatientMaster patient = NewPatient("Citizen", "John", new DateTime(1972, 11, 2), SexEnumerator.Male, "3000000121", "2", out hospital);
            new PatientRegistration().RegisterPatient(patient, hospital, User, false);
            Assert.Equal("8003601000000294", patient.Ihi);

            patient.SetNewCurrentName(null, "John", "Citizenship", null);
            new PatientIhiValidation().RevalidateIhi(patient, hospital, User);

            Assert.Equal("8003601000000294", patient.Ihi);
            Assert.Equal((int)IhiStatus.DemographicMismatch, patient.IhiStatusId);
            Assert.Equal((int)IhiStatus.DemographicMismatch, Stored(patient, hospital).IhiStatusId);
        }

        [Fact]
        public void InvalidMedicareNumberIsReportedWithTheTextTheHl7LoadersKnow()
        {
            Hospital hospital;
            PatientMaster patient = NewPatient("Known", "Nobody", new DateTime(1980, 1, 1), SexEnumerator.Male, "2000000031", "1", out hospital);

            Exception ex = Assert.Throws<Exception>(() => new PatientRegistration().RegisterPatient(patient, hospital, User, false));

            Assert.Equal(ValidIhiErrorsResource.InvalidMedicareCardNumber, ex.Message);
        }

        /// <summary>
        /// Stores a new patient of the local hospital with a new MRN, as a request to register a
        /// patient does.
        /// </summary>
        private static PatientMaster NewPatient(string familyName, string givenName, DateTime dateOfBirth, SexEnumerator sex, string medicareNumber, string medicareIrn, out Hospital hospital)
        {
            Hospital ignored;
            HospitalPatient hospitalPatient;
            PatientMaster patientMaster, oldPatientMaster;
            bool existingPatientMaster, existingHospitalPatient;
            var mrn = new Mrn("T" + Guid.NewGuid().ToString("N").Substring(0, 12), "LGH", "pasFacCd");
            var demographic = new Demographic { FamilyName = familyName, GivenName = givenName, DateOfBirth = dateOfBirth, Sex = sex, MedicareNumber = medicareNumber, MedicareIrn = medicareIrn };
            new PatientLoader(User).FindOrCreatePatient(null, mrn, demographic, null, out patientMaster, out ignored, out hospitalPatient, out oldPatientMaster, out existingPatientMaster, out existingHospitalPatient);
            hospital = HospitalSingleton.Value.Find("LGH", "pasFacCd");
            return patientMaster;
        }

        private static PatientMaster Stored(PatientMaster patient, Hospital hospital)
        {
            PatientMaster stored;
            new PatientMasterDl(User).Get(patient.PatientMasterId.Value, hospital.HealthProviderOrganisationNetworkId, out stored);
            return stored;
        }
    }
}
