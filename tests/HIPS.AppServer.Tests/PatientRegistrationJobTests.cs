using System;
using System.IO;
using System.ServiceModel;
using HIPS.AppServer.ServiceHost;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.IhiSchemas.Schemas;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO.PatientIdentifier;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Patient.Message;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The patient registration job (PatientService.RegisterPatient, version 2) through its proxy against the running
    /// host: a patient found or created under an MRN, its IHI obtained from the HI Service stand-in
    /// (stubs/Torvirix/Data/people.xml), and, when the caller gives the IHI, whether the patient has a PCEHR asked of the
    /// PCEHR stand-in; a patient the HI Service does not know is registered without an IHI; with the HI Service bypassed,
    /// a new patient is registered with the IHI given.
    /// </summary>
    [Collection("Backend")]
    public class PatientRegistrationJobTests
    {
        private const string Ihi = "8003601000000831";
        private static readonly DateTime DateOfBirth = new DateTime(2003, 10, 30);

        [Fact]
        public void RegistersAPatientWithTheIhiOfTheHiServiceAndFindsThePatientAgainToCheckItsPcehr()
        {
            // One MRN for the person, so that a later run on the same data store finds the patient (a second patient
            // with the same IHI would not have an active IHI).
            string mrn = "MREYES0831";

            Assert.Equal(ResponseStatus.Success, Register(mrn, Tomas()).Status);
            ValidatedIhiResponse validated = Backend.Call(new IHIProxy("Ihi"), p => p.GetValidatedIhi(Patients.Mrn(mrn), DateOfBirth, Patients.User));
            Assert.Equal(HipsResponseIndicator.Success, validated.HipsResponse.Status);
            Assert.Equal(Ihi, validated.ValidatedIhi.Ihi);

            // Registered again under the same MRN with the IHI, the patient is found and the PCEHR asked.
            var ihi = new ValidatedIhi
            {
                Ihi = Ihi, IhiStatus = IhiStatus.Active, IhiRecordStatus = IhiRecordStatus.Verified, IhiLastValidated = DateTime.Now,
                FamilyName = "Reyes", GivenNames = "Tomas", DateOfBirth = DateOfBirth, Sex = Sex.Male, HospitalCode = Patients.Hospital, HospitalCodeSystem = Patients.CodeSystem
            };
            Assert.Equal(ResponseStatus.Success, Register(mrn, Tomas(), ihi).Status);
            var participation = Backend.Call(new PCEHRProxy("PCEHR"), p => p.RefreshPatientParticipationStatus(Patients.User, Patients.Mrn(mrn), null, HIPS.CommonSchemas.ForceRefreshOption.Never));
            Assert.Equal(HipsResponseIndicator.Success, participation.Response.Status);
            Assert.Equal(HIPS.Base.Schemas.Enumerators.ParticipationStatus.InformingMaterialsServed, participation.PatientParticipationList[0].ParticipationStatus);
        }

        [Fact]
        public void RegistersAPatientTheHiServiceDoesNotKnowWithoutAnIhi()
        {
            string mrn = Patients.Unique("M");
            var unknown = Tomas();
            unknown.FamilyName = "Unknown";

            Assert.Equal(ResponseStatus.Success, Register(mrn, unknown).Status);

            ValidatedIhiResponse validated = Backend.Call(new IHIProxy("Ihi"), p => p.GetValidatedIhi(Patients.Mrn(mrn), DateOfBirth, Patients.User));
            Assert.Equal(HipsResponseIndicator.PatientHasNoIhi, validated.HipsResponse.Status);
        }

        [Fact]
        public void RegistersANewPatientWithTheIhiGivenWhenTheHiServiceIsBypassed()
        {
            // The host runs with the HI Service (BypassHIService false), and Mono reads the settings from the configuration
            // file only: the service is called in an application domain of its own whose file turns the setting on (the
            // domain stays loaded, as Mono's unloading of it can crash the test process).
            string file = Path.Combine(Path.GetTempPath(), "HIPS.AppServer.Tests.bypass.config");
            File.WriteAllText(file, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace("\"BypassHIService\" value=\"false\"", "\"BypassHIService\" value=\"true\""));
            AppDomain domain = AppDomain.CreateDomain("Bypass", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file });
            domain.DoCallBack(RegisterOmar);
            Assert.Equal(ResponseStatus.Success.ToString(), domain.GetData("Status"));
        }

        [Fact]
        public void RefusesARequestWithoutAnMrnOrForAnUnknownHospital()
        {
            Assert.Throws<FaultException<InvalidRequestFault>>(() => Register(null, Tomas()));

            var elsewhere = new Mrn { Value = Patients.Unique("M"), HospitalCode = "XYZ", HospitalCodeSystem = Patients.CodeSystem };
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Backend.Call(new PatientV2Proxy("PatientV2"), p => p.RegisterPatient(new RegisterPatientRequest { User = Patients.V2User, Mrn = elsewhere, Demographics = Tomas() })));
        }

        private static void RegisterOmar()
        {
            var ihi = new ValidatedIhi
            {
                Ihi = "8003601000000948", IhiStatus = IhiStatus.Active, IhiRecordStatus = IhiRecordStatus.Verified, IhiLastValidated = DateTime.Now,
                FamilyName = "Aziz", GivenNames = "Omar", DateOfBirth = new DateTime(1950, 3, 3), Sex = Sex.Male, HospitalCode = Patients.Hospital, HospitalCodeSystem = Patients.CodeSystem
            };
            var omar = new Demographic
            {
                FamilyName = "Aziz", GivenName = "Omar", DateOfBirth = ihi.DateOfBirth, Sex = ihi.Sex, DvaNumber = "NX903456", HospitalCode = Patients.Hospital, HospitalCodeSystem = Patients.CodeSystem
            };
            var request = new RegisterPatientRequest { User = Patients.V2User, Mrn = Patients.V2Mrn(Patients.Unique("M")), Demographics = omar, IHI = ihi };
            try
            {
                AppDomain.CurrentDomain.SetData("Status", new PatientService().RegisterPatient(request).Status.ToString());
            }
            catch (FaultException<ServiceOperationFault> fault)
            {
                // Only text crosses to the test's domain.
                AppDomain.CurrentDomain.SetData("Status", fault.Detail.Type);
            }
        }

        private static Demographic Tomas()
        {
            return new Demographic
            {
                FamilyName = "Reyes", GivenName = "Tomas", DateOfBirth = DateOfBirth, Sex = Sex.Male, MedicareNumber = "6135792491", MedicareIrn = "1",
                HospitalCode = Patients.Hospital, HospitalCodeSystem = Patients.CodeSystem
            };
        }

        private static RegisterPatientResponse Register(string mrn, Demographic demographics, ValidatedIhi ihi = null)
        {
            var request = new RegisterPatientRequest
            {
                User = Patients.V2User,
                Mrn = mrn == null ? null : Patients.V2Mrn(mrn),
                Demographics = demographics,
                IHI = ihi
            };
            return Backend.Call(new PatientV2Proxy("PatientV2"), p => p.RegisterPatient(request));
        }
    }
}
