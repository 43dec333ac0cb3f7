/*
 * Admits patients through the HL7 loader and queries them through the patient service. Call uses
 * the version 1 proxy, which reports problems in HipsResponse.Status, and V2 uses the version 2
 * proxy, which answers with a ResponseStatus or faults with InvalidRequestFault when a required
 * field is missing. The lists also hold patients from other tests, so each test picks its own
 * patient out by MRN instead of counting entries.
 */
using System;
using System.Linq;
using System.ServiceModel;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Patient.Message;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The patient list job through the patient service's proxies (versions 1 and 2) against the running host: the
    /// patients in the hospital, a patient's episodes, the details of an episode, a patient's disclosure details and
    /// the admitted patients, for patients loaded through the HL7 database loader.
    /// </summary>
    [Collection("Backend")]
    public class PatientListJobTests
    {
        [Fact]
        public void ListsThePatientsInHospitalTheirEpisodesAndDetailsButNotForAnUnknownHospital()
        {
            // mrn and visit come from an admission that stays open. dischargedVisit is a second
            // episode of the same MRN, admitted and discharged below.
            string visit, dischargedVisit = Patients.Unique("V"), mrn = Patients.Admit(Patients.Ingrid, out visit);
            // The discharge time is two days before now, so that episode falls inside a three-day
            // lookback but is not a current episode.
            string admitted = "20240401100000", discharged = DateTime.Now.AddDays(-2).ToString("yyyyMMddHHmmss");
            Assert.Contains("MSA|AA|", Patients.Load(Patients.Pas("A01", Patients.Ingrid, mrn, dischargedVisit, admitted: admitted)));
            Assert.Contains("MSA|AA|", Patients.Load(Patients.Pas("A03", Patients.Ingrid, mrn, dischargedVisit, discharged: discharged, admitted: admitted)));

            // The fourth argument filters the list: null and true both keep this patient and false
            // drops it, as the calls below show.
            var inHospital = Call(p => p.ListPatientsInHospital(Patients.User, Patients.CodeSystem, Patients.Hospital, null, 0));
            Assert.Equal(HipsResponseIndicator.Success, inHospital.HipsResponse.Status);
            var ingrid = inHospital.PatientInHospitalList.Single(p => p.Mrn == mrn);
            Assert.Equal("Olsen", ingrid.FamilyName);
            Assert.Equal(Patients.Ingrid.Ihi, ingrid.Ihi);
            // The listed episode is the open visit, not the discharged one.
            Assert.Equal(visit, ingrid.SourceSystemEpisodeId);
            Assert.Contains(Call(p => p.ListPatientsInHospital(Patients.User, Patients.CodeSystem, Patients.Hospital, true, 0)).PatientInHospitalList, p => p.Mrn == mrn);
            Assert.DoesNotContain(Call(p => p.ListPatientsInHospital(Patients.User, Patients.CodeSystem, Patients.Hospital, false, 0)).PatientInHospitalList, p => p.Mrn == mrn);

            // The episode discharged two days ago is listed when the list reaches back three days.
            Assert.Equal(new[] { visit }, Call(p => p.ListPatientEpisodesInHospital(Patients.User, Patients.Mrn(mrn), 0)).PatientEpisodes.Select(e => e.SourceSystemEpisodeId));
            // A lookback of 0 lists only the open visit and a lookback of 3 adds the discharged
            // one. Both sides are sorted so the comparison ignores the order the service returns.
            Assert.Equal(new[] { dischargedVisit, visit }.OrderBy(v => v), Call(p => p.ListPatientEpisodesInHospital(Patients.User, Patients.Mrn(mrn), 3)).PatientEpisodes.Select(e => e.SourceSystemEpisodeId).OrderBy(v => v));

            var details = Call(p => p.GetEpisodeDetails(Patients.User, dischargedVisit, Patients.Mrn(mrn)));
            Assert.Equal(HipsResponseIndicator.Success, details.HipsResponse.Status);
            Assert.Equal(mrn, details.Mrn);
            Assert.NotNull(details.DischargeDate);
            // A visit number that was never loaded gives EpisodeNotFound in the status, not a
            // fault.
            Assert.Equal(HipsResponseIndicator.EpisodeNotFound, Call(p => p.GetEpisodeDetails(Patients.User, Patients.Unique("V"), Patients.Mrn(mrn))).HipsResponse.Status);

            var unknown = Call(p => p.ListPatientsInHospital(Patients.User, Patients.CodeSystem, "XYZ", null, 0));
            // An unknown hospital code gives InvalidHospital and a null list.
            Assert.Equal(HipsResponseIndicator.InvalidHospital, unknown.HipsResponse.Status);
            Assert.Null(unknown.PatientInHospitalList);
        }

        [Fact]
        public void ListsTheAdmittedPatientsWithAnIhiAndThePatientsDisclosureDetails()
        {
            string mrn = Patients.Admit(Patients.Aroha);

            var admitted = Call(p => p.ListAdmittedPatients(Patients.CodeSystem, Patients.Hospital, true, false, false, 0, 0, Patients.User));
            Assert.Equal(HipsResponseIndicator.Success, admitted.HipsResponse.Status);
            Assert.Equal(Patients.Aroha.Ihi, admitted.AdmittedPatientList.Single(p => p.Mrn == mrn).Ihi);
            // Changing the third argument from true to false, as this call does, leaves this
            // patient out of the list.
            Assert.DoesNotContain(Call(p => p.ListAdmittedPatients(Patients.CodeSystem, Patients.Hospital, false, null, false, 0, 0, Patients.User)).AdmittedPatientList, p => p.Mrn == mrn);

            var disclosure = Call(p => p.GetPatientDisclosureDetails(Patients.User, Patients.Mrn(mrn)));
            Assert.Equal(HipsResponseIndicator.Success, disclosure.HipsResponse.Status);
            Assert.Equal("Ngata", disclosure.AdmittedPatient.FamilyName);
            // A newly admitted patient has no disclosure audit entries.
            Assert.Empty(disclosure.DisclosureAuditInformation);
            Assert.Equal(HipsResponseIndicator.PatientNotFound, Call(p => p.GetPatientDisclosureDetails(Patients.User, Patients.Mrn(Patients.Unique("M")))).HipsResponse.Status);
        }

        [Fact]
        public void ListsThePatientsInHospitalAndTheirEpisodesInVersion2ButFailsForAnUnknownHospital()
        {
            string visit, mrn = Patients.Admit(Patients.Ingrid, out visit);

            // This request carries the user and code system, which the last test shows are
            // required, plus FlagNewPatients.
            PatientListResponseV2 list = V2(p => p.ListPatientsInHospital(new PatientListRequestV2 { User = Patients.V2User, HospitalCodeSystem = Patients.CodeSystem, HospitalCode = Patients.Hospital, FlagNewPatients = true }));
            Assert.Equal(ResponseStatus.Success, list.Status);
            var ingrid = list.Data.Single(p => p.Mrn == mrn);
            Assert.Equal(Patients.Ingrid.Ihi, ingrid.Ihi);
            Assert.Equal(Sex.Female, ingrid.CurrentSex);
            Assert.Equal(IhiStatus.Active, ingrid.IhiStatus);

            // DocumentTypeCode is sent empty, because leaving it out altogether fails the contract
            // check, as the last test shows.
            var episodes = V2(p => p.ListPatientEpisodesInHospital(new ListPatientEpisodesInHospitalRequest { User = Patients.V2User, PatientIdentifier = Patients.V2Mrn(mrn), DocumentTypeCode = string.Empty }));
            Assert.Equal(ResponseStatus.Success, episodes.Status);
            Assert.Equal(new[] { visit }, episodes.Data.Select(e => e.SourceSystemEpisodeId));

            PatientListResponseV2 unknown = V2(p => p.ListPatientsInHospital(new PatientListRequestV2 { User = Patients.V2User, HospitalCodeSystem = Patients.CodeSystem, HospitalCode = "XYZ" }));
            // Version 2 reports an unknown hospital or MRN as a Fail status rather than a fault.
            Assert.Equal(ResponseStatus.Fail, unknown.Status);
            Assert.Equal(ResponseStatus.Fail, V2(p => p.ListPatientEpisodesInHospital(new ListPatientEpisodesInHospitalRequest { User = Patients.V2User, PatientIdentifier = Patients.V2Mrn(Patients.Unique("M")), DocumentTypeCode = string.Empty })).Status);
        }

        [Fact]
        public void RefusesVersion2RequestsThatLackWhatTheContractRequires()
        {
            // Each request lacks one required field: first the code system, then the document type
            // code, then the user.
            Assert.Throws<FaultException<InvalidRequestFault>>(() => V2(p => p.ListPatientsInHospital(new PatientListRequestV2 { User = Patients.V2User, HospitalCode = Patients.Hospital })));
            Assert.Throws<FaultException<InvalidRequestFault>>(() => V2(p => p.ListPatientEpisodesInHospital(new ListPatientEpisodesInHospitalRequest { User = Patients.V2User, PatientIdentifier = Patients.V2Mrn(Patients.Unique("M")) })));
            Assert.Throws<FaultException<InvalidRequestFault>>(() => V2(p => p.ListPatientsInHospital(new PatientListRequestV2 { HospitalCodeSystem = Patients.CodeSystem, HospitalCode = Patients.Hospital })));
        }

        /// <summary>
        /// Version 1 calls go through a new proxy built from the Patient endpoint configuration.
        /// </summary>
        private static T Call<T>(Func<PatientProxy, T> call)
        {
            return Backend.Call(new PatientProxy("Patient"), call);
        }

        /// <summary>
        /// Version 2 calls go through a new proxy built from the PatientV2 endpoint configuration.
        /// </summary>
        private static T V2<T>(Func<PatientV2Proxy, T> call)
        {
            return Backend.Call(new PatientV2Proxy("PatientV2"), call);
        }
    }
}
