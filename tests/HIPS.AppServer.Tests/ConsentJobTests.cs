using System;
using System.Linq;
using System.Text;
using HIPS.Base.Schemas.Enumerators;
using HIPS.Client.Proxy;
using HIPS.CommonBusinessLogic.Consent;
using HIPS.CommonSchemas;
using HIPS.ConsentSchemas;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The consent and disclosure job: HIPS.CommonBusinessLogic's public consent classes, which no operation of the app server exposes, called
    /// in the test process as the demo harness calls them, against the data store the running host uses, for an episode
    /// of a patient loaded through the HL7 database loader; the host's patient service sees what they record. The
    /// participation status of one patient and of the patients whose status changed lately are read the same way.
    /// </summary>
    [Collection("Backend")]
    public class ConsentJobTests
    {
        private static readonly DateTime Admitted = new DateTime(2024, 5, 1, 10, 0, 0);

        [Fact]
        public void RecordsAndChecksTheWithdrawalOfUploadConsentForAnEpisodeButNotForAnotherAdmission()
        {
            string visit, mrn = Patients.Admit(Patients.Peter, out visit);
            var patient = Patients.Mrn(mrn);

            Assert.Equal(EpisodeConsentStatus.ConsentExists, new CheckUploadConsent().CheckConsent(patient, Admitted, Patients.User).ConsentStatus);

            Assert.Equal(HipsResponseIndicator.Success, new RecordUploadConsent().RecordConsent(true, patient, Admitted, Patients.User, Encoding.UTF8.GetBytes("withdrawn at the desk")).Status);
            EpisodeConsentResponse withdrawn = new CheckUploadConsent().CheckConsent(patient, Admitted, Patients.User);
            Assert.Equal(HipsResponseIndicator.Success, withdrawn.Response.Status);
            Assert.Equal(EpisodeConsentStatus.Withdrawn, withdrawn.ConsentStatus);
            Assert.True(Backend.Call(new PatientProxy("Patient"), p => p.GetEpisodeDetails(Patients.User, visit, patient)).ConsentWithdrawn);

            Assert.Equal(HipsResponseIndicator.Success, new RecordUploadConsent().RecordConsent(false, patient, Admitted, Patients.User, null).Status);
            Assert.Equal(EpisodeConsentStatus.ConsentExists, new CheckUploadConsent().CheckConsent(patient, Admitted, Patients.User).ConsentStatus);

            // No episode of the patient was admitted at another time.
            Assert.Equal(HipsResponseIndicator.EpisodeNotFound, new RecordUploadConsent().RecordConsent(true, patient, Admitted.AddDays(1), Patients.User, null).Status);
            EpisodeConsentResponse other = new CheckUploadConsent().CheckConsent(patient, Admitted.AddDays(1), Patients.User);
            Assert.Equal(HipsResponseIndicator.EpisodeNotFound, other.Response.Status);
            Assert.Equal(EpisodeConsentStatus.Unknown, other.ConsentStatus);
        }

        [Fact]
        public void RecordsThatAPatientDisclosedThePcehrWhichTheParticipationStatusShows()
        {
            DateTime since = DateTime.Now.AddSeconds(-1);
            string mrn = Patients.Admit(Patients.Peter);
            var patient = Patients.Mrn(mrn);
            byte[] audit = Encoding.UTF8.GetBytes("disclosed to the admitting clerk");

            Assert.Equal(HipsResponseIndicator.Success, new RecordPcehrDisclosure().RecordDisclosure(true, patient, Patients.User, audit).Status);

            PatientParticipationResponse single = new CheckPatientParticipation().GetPatientParticipationStatus(patient, Patients.User);
            Assert.Equal(HipsResponseIndicator.Success, single.Response.Status);
            Assert.Equal(ParticipationStatus.PcehrPermitsDisclose, single.PatientParticipationList.Single().ParticipationStatus);
            Assert.Equal(Patients.Peter.Ihi, single.PatientParticipationList.Single().ValidatedIhi.Ihi);

            PatientParticipationResponse recent = new CheckPatientParticipation().GetRecentPatientParticipationStatus(since, Patients.CodeSystem, Patients.User);
            Assert.Equal(HipsResponseIndicator.Success, recent.Response.Status);
            Assert.Contains(recent.PatientParticipationList, s => s.Mrn == mrn && s.ParticipationStatus == ParticipationStatus.PcehrPermitsDisclose);

            var details = Backend.Call(new PatientProxy("Patient"), p => p.GetPatientDisclosureDetails(Patients.User, patient));
            Assert.Equal(audit, details.DisclosureAuditInformation);
            Assert.True(details.AdmittedPatient.PcehrDisclosed);

            // A patient no message loaded is not found.
            Assert.Equal(HipsResponseIndicator.PatientNotFound, new RecordPcehrDisclosure().RecordDisclosure(true, Patients.Mrn(Patients.Unique("M")), Patients.User, audit).Status);
            Assert.Equal(HipsResponseIndicator.PatientNotFound, new CheckPatientParticipation().GetPatientParticipationStatus(Patients.Mrn(Patients.Unique("M")), Patients.User).Response.Status);
        }
    }
}
