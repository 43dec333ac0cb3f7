using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.PcehrSchemas;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// Gaining the hospital's access to a patient's PCEHR through the PCEHR service (version 1) against the PCEHR
    /// stand-in: without a code, with the record's access code, in an emergency; the PCEHR's refusals come back in
    /// the response with their PCEHR codes.
    /// </summary>
    [Collection("Backend")]
    public class AccessJobTests
    {
        [Fact]
        public void GainsAccessWithoutACodeWithTheRecordsCodeAndInAnEmergency()
        {
            string olivia = PcehrJobs.AdmitOlivia(), daniel = PcehrJobs.AdmitDaniel(), george = PcehrJobs.AdmitGeorge();

            HipsResponse withoutCode = Pcehr(p => p.GainAccessWithOutCode(PcehrJobs.Mrn(olivia), PcehrJobs.User)).HipsResponse;
            Assert.Equal(HipsResponseIndicator.Success, withoutCode.Status);
            Assert.Equal("WithoutCode", withoutCode.ResponseCodeDetails);

            // The code Daniel Park gave is mistyped: the PCEHR refuses it.
            HipsResponse wrongCode = Pcehr(p => p.GainAccessWithCode(PcehrJobs.Mrn(daniel), "PRKD5149", PcehrJobs.User)).HipsResponse;
            Assert.NotEqual(HipsResponseIndicator.Success, wrongCode.Status);
            Assert.Equal("PCEHR_ERROR_5103", wrongCode.ResponseCode);

            HipsResponse withCode = Pcehr(p => p.GainAccessWithCode(PcehrJobs.Mrn(daniel), PcehrJobs.DanielAccessCode, PcehrJobs.User)).HipsResponse;
            Assert.Equal(HipsResponseIndicator.Success, withCode.Status);
            Assert.Equal("WithCode", withCode.ResponseCodeDetails);

            HipsResponse emergency = Pcehr(p => p.GainAccessEmergency(PcehrJobs.Mrn(george), PcehrJobs.User)).HipsResponse;
            Assert.Equal(HipsResponseIndicator.Success, emergency.Status);
            Assert.Equal("Emergency", emergency.ResponseCodeDetails);
        }

        [Fact]
        public void RefusesAccessWithoutANeededCodeToAPatientWithoutAPcehrAndToAnUnknownPatient()
        {
            HipsResponse withoutCode = Pcehr(p => p.GainAccessWithOutCode(PcehrJobs.Mrn(PcehrJobs.AdmitDaniel()), PcehrJobs.User)).HipsResponse;
            Assert.NotEqual(HipsResponseIndicator.Success, withoutCode.Status);
            Assert.Equal("PCEHR_ERROR_5102", withoutCode.ResponseCode);

            HipsResponse noRecord = Pcehr(p => p.GainAccessWithOutCode(PcehrJobs.Mrn(PcehrJobs.AdmitWei()), PcehrJobs.User)).HipsResponse;
            Assert.NotEqual(HipsResponseIndicator.Success, noRecord.Status);
            Assert.Equal("PCEHR_ERROR_0004", noRecord.ResponseCode);

            // Neither the hospital nor the PCEHR is asked about an MRN the hospital does not know.
            HipsResponse unknown = Pcehr(p => p.GainAccessEmergency(PcehrJobs.Mrn(PcehrJobs.Unique("M")), PcehrJobs.User)).HipsResponse;
            Assert.Equal(HipsResponseIndicator.PatientNotFound, unknown.Status);
            Assert.Null(unknown.ResponseCode);
        }

        private static GainPcehrAccessResponse Pcehr(System.Func<PCEHRProxy, GainPcehrAccessResponse> call)
        {
            return Backend.Call(new PCEHRProxy("PCEHR"), call);
        }
    }
}
