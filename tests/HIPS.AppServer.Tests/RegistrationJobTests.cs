using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using HIPS.CommonBusinessLogic.Pcehr;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.PcehrSchemas;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The PCEHR registration job: HIPS.CommonBusinessLogic's PcehrRegistration, which no operation of the app server exposes, called in the
    /// test process as the demo harness calls it, for patients loaded through the HL7 database loader of the running
    /// host: an adult registered, a dependant registered by a representative, and the patients of the hospital without
    /// a PCEHR. The PCEHR stand-in it calls keeps its store in the test process's folder (App.config), made afresh
    /// from stubs/Torvirix/Data/pcehr.xml for each test, where 8003601000000377 and 8003601000000708 have no PCEHR.
    /// </summary>
    [Collection("Backend")]
    public class RegistrationJobTests
    {
        public RegistrationJobTests()
        {
            string folder = ConfigurationManager.AppSettings["PcehrStandInDataFolder"];
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void RegistersAnAdultOnceAndListsThePatientsWithoutAPcehr()
        {
            string mrn = Patients.Admit(Patients.Linh);

            PatientWithoutPcehrResponse without = PcehrRegistration.ListPatientsWithoutPcehr(Patients.CodeSystem, Patients.Hospital);
            Assert.Equal(HipsResponseIndicator.Success, without.HipsResponse.Status);
            Assert.Contains(without.PatientWithoutPcehrList, p => p.Mrn == mrn);
            Assert.DoesNotContain(without.PatientWithoutPcehrList, p => p.Ihi == Patients.Ingrid.Ihi);

            // The terms and conditions must be accepted.
            PcehrRegistrationResponse refused = Register(Patients.Mrn(mrn), null, false);
            Assert.Equal(HipsResponseIndicator.Rejected, refused.HipsResponse.Status);

            PcehrRegistrationResponse registered = Register(Patients.Mrn(mrn), null, true);
            Assert.Equal(HipsResponseIndicator.Success, registered.HipsResponse.Status);
            Assert.True(registered.PatientMasterId > 0);

            Assert.Equal(HipsResponseIndicator.AlreadyExists, Register(Patients.Mrn(mrn), null, true).HipsResponse.Status);
            Assert.Equal(HipsResponseIndicator.InvalidHospital, PcehrRegistration.ListPatientsWithoutPcehr(Patients.CodeSystem, "XYZ").HipsResponse.Status);

            // A patient the hospital does not know gets the patient lookup's answer.
            Assert.Equal(HipsResponseIndicator.PatientNotFound, Register(Patients.Mrn(Patients.Unique("M")), null, true).HipsResponse.Status);
        }

        [Fact]
        public void RegistersADependantWithARepresentativeButNotAsAnAdult()
        {
            string mrn = Patients.Admit(Patients.Mia);
            var jane = new Demographic
            {
                FamilyName = "Citizen", GivenName = "Jane", DateOfBirth = new DateTime(1975, 3, 14), Sex = HIPS.PcehrDataStore.Schemas.Enumerators.SexEnumerator.Female,
                MedicareNumber = "3000000121", MedicareIrn = "1", HospitalCode = Patients.Hospital, HospitalCodeSystem = Patients.CodeSystem
            };

            // A child of under 14 is registered only by a representative.
            Assert.Equal(HipsResponseIndicator.Rejected, Register(Patients.Mrn(mrn), null, true).HipsResponse.Status);

            PcehrRegistrationResponse registered = Register(Patients.Mrn(mrn), jane, true);
            Assert.Equal(HipsResponseIndicator.Success, registered.HipsResponse.Status);
        }

        private static PcehrRegistrationResponse Register(PatientIdentifierBase patient, Demographic representative, bool acceptedTermsAndConditions)
        {
            var consents = new List<RegistrationDocumentConsent>();
            foreach (RegistrationDocumentConsentType type in new[] { RegistrationDocumentConsentType.AustralianChildhoodImmunisationRegister, RegistrationDocumentConsentType.AustralianOrganDonorRegistrationData, RegistrationDocumentConsentType.MedicareBenefitsSchedule, RegistrationDocumentConsentType.PharmaceuticalBenefitsSchedule })
            {
                consents.Add(new RegistrationDocumentConsent { DocumentConsentType = type, DocumentConsentStatus = RegistrationDocumentConsentStatus.Consent });
            }

            return PcehrRegistration.RegisterPatient(patient, representative, EvidenceOfIdentityType.MedicareCard, IndigenousStatus.NotStated, consents,
                new RegistrationCorrespondenceChannel { Channel = IvcCorrespondenceChannel.SMS, phoneNumber = "0412345678" }, acceptedTermsAndConditions,
                Patients.User, null, 0, representative != null, representative != null);
        }
    }
}
