/*
 * Drives the HL7 loader against the running host with messages that Patients.Pas builds and
 * Patients.Load submits, then checks the acknowledgement for an MSA segment with AA (accepted) or
 * AE (error). Accepted loads are confirmed through the patient service, either through Details or,
 * for the merge, through the patient's episode list. A rejected message is confirmed through its
 * HL7MessageLog row, read directly from the data store.
 */
using System;
using System.Linq;
using System.ServiceModel;
using HIPS.Client.Proxy;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.SMD.Tests;
using Xunit;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The HL7 database loader job through its proxy against the running host: patient administration messages
    /// (admission, update, discharge, merge) load the patient, its MRN, identifiers and IHI (from the HI Service
    /// stand-in) and its episodes, and are acknowledged; the stored patient is read back through the patient service, a
    /// failed message from the message log.
    /// </summary>
    [Collection("Backend")]
    public class LoaderJobTests
    {
        [Fact]
        public void AdmitsUpdatesAndDischargesAPatientAndRefusesAMessageForAnUnknownHospital()
        {
            var ingrid = Patients.Ingrid;
            // A fresh MRN and visit number, so the admission, update and discharge messages below
            // all address one new episode.
            string mrn = Patients.Unique("M"), visit = Patients.Unique("V");

            Assert.Contains("MSA|AA|", Patients.Load(Patients.Pas("A01", ingrid, mrn, visit)));
            var details = Details(mrn, visit);
            Assert.Equal("Olsen", details.FamilyName);
            Assert.Equal("5234567821", details.MedicareNumber);
            Assert.Equal(ingrid.Ihi, details.Ihi);
            Assert.Null(details.DischargeDate);

            // The A08 sends the title in capitals, and it reads back in title case, so the loader
            // normalises the title before storing it.
            Assert.Contains("MSA|AA|", Patients.Load(Patients.Pas("A08", ingrid, mrn, visit, title: "DR")));
            Assert.Equal("Dr", Details(mrn, visit).Title);

            // The A03 gives the discharge time in the HL7 yyyyMMddHHmmss form, and it must come
            // back as the equal DateTime.
            Assert.Contains("MSA|AA|", Patients.Load(Patients.Pas("A03", ingrid, mrn, visit, discharged: "20240503120000")));
            Assert.Equal(new System.DateTime(2024, 5, 3, 12, 0, 0), Details(mrn, visit).DischargeDate);

            // The MRN's assigning authority names no hospital: the message is acknowledged with the error.
            string refused = Patients.Load(Patients.Pas("A01", ingrid, mrn, visit).Replace("^^^LGH^PT", "^^^XYZ^PT"));
            Assert.Contains("MSA|AE|", refused);
            // The error acknowledgement names the assigning authority it could not match.
            Assert.Contains("XYZ", refused);
        }

        [Fact]
        public void MergesTheEpisodesOfAPriorMrnIntoThePatientsMrn()
        {
            // Two separate admissions under two MRNs. The A40 below carries an MRG segment naming
            // the prior MRN, so its episode moves to mrn.
            string visit, priorVisit, mrn = Patients.Admit(Patients.Ingrid, out visit), prior = Patients.Admit(Patients.Ingrid, out priorVisit);

            string merge = Patients.Pas("A40", Patients.Ingrid, mrn, visit, segments: "MRG|" + prior + "^^^LGH^MR\r");
            Assert.Contains("MSA|AA|", Patients.Load(merge));

            // 365 * 100 days makes the lookback long enough to list every episode of the MRN, so
            // both merged visits are counted.
            var episodes = Backend.Call(new PatientProxy("Patient"), p => p.ListPatientEpisodesInHospital(Patients.User, Patients.Mrn(mrn), 365 * 100));
            Assert.Equal(new[] { priorVisit, visit }.OrderBy(v => v), episodes.PatientEpisodes.Select(e => e.SourceSystemEpisodeId).OrderBy(v => v));
        }

        [Fact]
        public void AnswersAMessageThatCannotBeReadWithAFault()
        {
            // Text that cannot be parsed as HL7 gets no acknowledgement and is answered with a
            // fault.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Patients.Load("not an HL7 message"));
        }

        [Fact]
        public void AcknowledgesAMessageWithoutAVisitNumberWithTheErrorAndLogsTheFailure()
        {
            // The visit number is empty, which the loader refuses with an error acknowledgement
            // rather than a fault.
            string message = Patients.Pas("A01", Patients.Ingrid, Patients.Unique("M"), string.Empty);
            string refused = Patients.Load(message);

            Assert.Contains("MSA|AE|", refused);
            HL7MessageLog log;
            // The log row is found by sending application, facility, the message control ID (the
            // tenth field once the MSH is split on '|', which is MSH-10) and a fixed message time,
            // all of which must match what Patients.Pas writes.
            new HL7MessageLogDl(Patients.User).Get("PAS", "LGH", message.Split('|')[9], new DateTime(2024, 5, 1, 10, 15, 0), out log);
            Assert.Equal((int)QueueStatus.Failed, log.QueueStatusId);
            Assert.False(string.IsNullOrEmpty(log.FailureReason));
        }

        /// <summary>
        /// Fails the test unless the episode lookup succeeds, so callers only read fields from a
        /// found episode.
        /// </summary>
        private static HIPS.PatientSchemas.EpisodePatientDetailsResponse Details(string mrn, string visit)
        {
            var details = Backend.Call(new PatientProxy("Patient"), p => p.GetEpisodeDetails(Patients.User, visit, Patients.Mrn(mrn)));
            Assert.Equal(HIPS.CommonSchemas.HipsResponseIndicator.Success, details.HipsResponse.Status);
            return details;
        }
    }
}
