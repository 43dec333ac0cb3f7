/*
 * Runs one admission message through the message loader, the same path the HL7 listener uses. It
 * then reads the stored records back through the data access classes to check that each piece
 * landed where expected. The acknowledgement and the message log are checked first. The hospital
 * is then found by its code, the hospital patient by MRN, the patient master from that, and
 * finally the single episode of the visit.
 */
using System;
using System.Linq;
using HIPS.CommonBusinessLogic.HL7;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.HL7.Common.Message;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using Xunit;

namespace HIPS.CommonBusinessLogic.Tests
{
    /// <summary>
    /// A patient administration (ADT) message read and loaded as the HL7 listener hands it to the
    /// message loader: the patient, its MRN at the hospital the MRN's assigning authority names, its
    /// visit, and its IHI from the HI Service stand-in, all stored, and the message acknowledged.
    /// </summary>
    public class Hl7PasMessageTests
    {
        /// <summary>
        /// Placeholders: {0} is the message control id, {1} the PI identifier read as the state
        /// patient id, {2} the PT identifier read as the MRN, and {3} the visit number in PV1. The
        /// DVA identifier sits in the same repeating PID field, separated by ~.
        /// </summary>
        private const string Admission =
            "MSH|^~\\&|PAS|LGH|HIPS|LGH|20240501101500||ADT^A01^ADT_A01|{0}|P|2.4\r" +
            "EVN|A01|20240501101500\r" +
            "PID|1||{1}^^^LGH^PI~{2}^^^LGH^PT~NX901234^^^AUSDVA^DVA||Smith^Harold^^^MR^^L||19410120|M|||1 Main St^^Sydney^NSW^2000^1101^H||(02) 9999 0000^PRN\r" +
            "PV1|1|I|WARD1^^^LGH||||DOC1^Jones^Mary||||||||||||{3}|||||||||||||||||||||||||20240501100000\r";

        [Fact]
        public void AdmissionStoresThePatientItsMrnVisitAndIhiAndIsAccepted()
        {
            var user = new UserDetails { Role = UserRole.AuthorisedEmployee };
            // A fresh suffix per run gives a control id, MRN and visit that no earlier run stored,
            // so the lookups below, and the Single on episodes, match only this run's rows.
            string run = Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
            string controlId = "ADT" + run, mrn = "M" + run, visit = "V" + run;
            string text = string.Format(Admission, controlId, "S" + run, mrn, visit);

            HL7MessageLog log;
            HL7Message acknowledgement = new MessageLoader().Process(HL7Message.Parse(text), text, user, out log);

            // AA is the accept code, and the MSA segment echoes the control id of the message it
            // answers.
            Assert.Contains("MSA|AA|" + controlId, acknowledgement.ToString());
            Assert.Equal((int)QueueStatus.Complete, log.QueueStatusId);
            Assert.Equal(mrn, log.HospitalPatientIdentifier);

            // The hospital is found by the code the MRN's assigning authority names, in the
            // pasFacCd code system, and its id then keys the MRN lookup.
            Hospital hospital = HospitalSingleton.Value.Find("LGH", "pasFacCd");
            HospitalPatient hospitalPatient;
            Assert.Equal(HipsResponseIndicator.Success, new HospitalPatientDl(user).Get(hospital.HospitalId.Value, mrn, out hospitalPatient).Status);
            PatientMaster patient;
            new PatientMasterDl(user).Get(hospitalPatient.PatientMasterId, hospital.HealthProviderOrganisationNetworkId, out patient);
            Assert.Equal("S" + run, patient.StatePatientId);
            Assert.Equal("Smith", patient.LegalName.FamilyName);
            Assert.Equal(new DateTime(1941, 1, 20), patient.DateOfBirth);
            Assert.Equal((int)SexEnumerator.Male, patient.CurrentSexId);
            Assert.Equal("NX901234", patient.DvaNumber);
            // The message carries no IHI, so this value can only come from the IHI lookup made
            // while the message was processed.
            Assert.Equal("8003601000000450", patient.Ihi);

            Episode episode = new EpisodeDl(user).GetAll(hospitalPatient.PatientId, hospital.HospitalId.Value, null, false).Single();
            Assert.Equal(visit, episode.SourceSystemEpisodeId);
            // The expected time is the one at the end of PV1, not the later MSH or EVN time, so
            // the admission date comes from the visit segment.
            Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), episode.AdmissionDate);
        }
    }
}
