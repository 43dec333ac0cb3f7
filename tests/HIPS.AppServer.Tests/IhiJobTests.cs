using System;
using System.Linq;
using System.Threading;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.IhiSchemas.Schemas;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The IHI job through the IHI service's proxy, as HIPS.P2P.Resource.Hips calls it at IhiEndPoint, against the running host: the
    /// validated IHI of a patient loaded through the HL7 database loader, for a message sent about the patient and for
    /// a message received about the patient; and the IHI clean-up timer of the patient service's host, which searches
    /// again for the IHI of a patient whose search the HI Service could not answer.
    /// </summary>
    [Collection("Backend")]
    public class IhiJobTests
    {
        private const string Hpio = "8003621111111111";
        private static readonly string Ihi = Patients.Ingrid.Ihi;
        private static readonly DateTime DateOfBirth = Patients.Ingrid.DateOfBirth;

        [Fact]
        public void GivesTheValidatedIhiOfAPatientForMessagesSentAndReceivedButNotForAnotherDateOfBirth()
        {
            string mrn = Patients.Admit(Patients.Ingrid);

            ValidatedIhiResponse validated = Call(p => p.GetValidatedIhi(Patients.Mrn(mrn), DateOfBirth, Patients.User));
            Assert.Equal(HipsResponseIndicator.Success, validated.HipsResponse.Status);
            Assert.Equal(Ihi, validated.ValidatedIhi.Ihi);
            Assert.Equal(IhiStatus.Active, validated.ValidatedIhi.IhiStatus);
            Assert.Equal(mrn, validated.Mrn.Value);

            ValidatedIhiResponse sending = Call(p => p.ValidateSendingPatient(Patients.Mrn(mrn), DateOfBirth, Patients.User));
            Assert.Equal(HipsResponseIndicator.Success, sending.HipsResponse.Status);
            Assert.Equal(Ihi, sending.ValidatedIhi.Ihi);

            var consumer = new ParticipatingConsumer { FamilyName = "Olsen", GivenNames = "Ingrid", DateOfBirth = DateOfBirth, Sex = "F", Ihi = Ihi };
            ValidatedIhiResponse receiving = Call(p => p.ValidateReceivingPatient(consumer, Hpio, Patients.User));
            Assert.Equal(HipsResponseIndicator.Success, receiving.HipsResponse.Status);
            Assert.Equal(Ihi, receiving.ValidatedIhi.Ihi);

            ValidatedIhiResponse mismatch = Call(p => p.GetValidatedIhi(Patients.Mrn(mrn), DateOfBirth.AddDays(1), Patients.User));
            Assert.Equal(HipsResponseIndicator.ValidationFailed, mismatch.HipsResponse.Status);
            Assert.Null(mismatch.ValidatedIhi);
        }

        [Fact]
        public void DoesNotValidateAReceivedPatientForAnOrganisationOtherThanHips()
        {
            var consumer = new ParticipatingConsumer { FamilyName = "Olsen", GivenNames = "Ingrid", DateOfBirth = DateOfBirth, Sex = "F", Ihi = Ihi };

            ValidatedIhiResponse receiving = Call(p => p.ValidateReceivingPatient(consumer, "8003629999999999", Patients.User));

            Assert.Equal(HipsResponseIndicator.InvalidHospital, receiving.HipsResponse.Status);
        }

        [Fact]
        public void GivesPatientNotFoundForAnMrnNoMessageLoaded()
        {
            ValidatedIhiResponse validated = Call(p => p.GetValidatedIhi(Patients.Mrn(Patients.Unique("M")), DateOfBirth, Patients.User));

            Assert.Equal(HipsResponseIndicator.PatientNotFound, validated.HipsResponse.Status);
        }

        /// <summary>
        /// The HI Service stand-in always answers, so the test leaves the patient as a search the HI Service could not
        /// answer leaves it (Search.ByNumber): its IHI with the status ServiceUnavailable and a pending look-up; the
        /// clean-up timer (every IhiCleanupProcessMinutes of the host) searches again and the IHI is active.
        /// </summary>
        [Fact]
        public void TheCleanUpTimerSearchesAgainForTheIhiOfAPendingLookUp()
        {
            string mrn = Patients.Admit(Patients.Ingrid);
            var user = Patients.User;
            HospitalPatient hospitalPatient;
            new HospitalPatientDl(user).Get(1, mrn, out hospitalPatient);
            int patientMasterId = hospitalPatient.PatientMasterId;
            var ihis = new PatientMasterIhiDl(user);
            PatientMasterIhi ihi;
            ihis.Get(patientMasterId, 1, out ihi);
            ihi.IhiStatusId = (int)IhiStatus.ServiceUnavailable;
            Assert.True(ihis.Update(ihi));
            Assert.True(new PendingIhiPcehrLookupDl(user).Insert(new PendingIhiPcehrLookup { PatientMasterId = patientMasterId, HealthProviderOrganisationId = 1 }));

            for (int i = 0; i < 100 && new PendingIhiPcehrLookupDl(user).GetAll().Any(p => p.PatientMasterId == patientMasterId); i++)
            {
                Thread.Sleep(1000);
            }

            Assert.DoesNotContain(new PendingIhiPcehrLookupDl(user).GetAll(), p => p.PatientMasterId == patientMasterId);
            ihis.Get(patientMasterId, 1, out ihi);
            Assert.Equal((int)IhiStatus.Active, ihi.IhiStatusId);
            Assert.Equal(Ihi, ihi.Ihi);
        }

        private static ValidatedIhiResponse Call(Func<IHIProxy, ValidatedIhiResponse> call)
        {
            return Backend.Call(new IHIProxy("Ihi"), call);
        }
    }
}
