using System;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.ServiceContracts.Common.DTO.UserIdentity;
using HIPS.SMD.Tests;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The callers of the app server's patient jobs and the patients they load: a local user of the local hospital (LGH
    /// in the PcehrDataStore's code systems), and admission messages loaded through the HL7 database loader for people
    /// the HI Service stand-in knows (stubs/Torvirix/Data/people.xml), each under an MRN of its own.
    /// </summary>
    public static class Patients
    {
        public const string Hospital = "LGH", CodeSystem = "pasFacCd";

        public static readonly UserDetails User = new UserDetails { Role = UserRole.Local, Login = "tester", Domain = "test", Name = "Tester" };

        public static readonly LocalUser V2User = new LocalUser { AccessingHpio = "8003621111111111", Login = "tester", Domain = "test", FamilyName = "Tester" };

        /// <summary>
        /// A patient administration message: {0} event, {1} control id, {2} state patient id, {3} MRN, {4} title,
        /// {5} family name, {6} given name, {7} date of birth, {8} sex, {9} further identifiers (with a leading ~),
        /// {10} visit number, {11} discharge time, {12} further segments.
        /// </summary>
        private const string Message =
            "MSH|^~\\&|PAS|LGH|HIPS|LGH|20240501101500||ADT^{0}^ADT_A01|{1}|P|2.4\r" +
            "EVN|{0}|20240501101500\r" +
            "PID|1||{2}^^^LGH^PI~{3}^^^LGH^PT{9}||{5}^{6}^^^{4}^^L||{7}|{8}|||1 Main St^^Sydney^NSW^2000^1101^H||(02) 9999 0000^PRN\r" +
            "{12}" +
            "PV1|1|I|WARD1^^^LGH||||DOC1^Jones^Mary||||||||||||{10}|||||||||||||||||||||||||20240501100000|{11}\r";

        /// <summary>A value unique to one test run, with a prefix.</summary>
        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
        }

        /// <summary>The MRN of the local hospital, as V1 operations take it.</summary>
        public static HIPS.CommonSchemas.PatientIdentifier.Mrn Mrn(string value)
        {
            return new HIPS.CommonSchemas.PatientIdentifier.Mrn(value, Hospital, CodeSystem);
        }

        /// <summary>Loads one HL7 message through the database loader and gives its acknowledgement.</summary>
        public static string Load(string message)
        {
            return Backend.Call(new DatabaseLoaderProxy("Loader"), p => p.NotifyPasEvent(message));
        }

        /// <summary>
        /// A patient administration message about Harold Smith (DVA NX901234, IHI 8003601000000450 at the HI Service
        /// stand-in) unless another person is given.
        /// </summary>
        public static string Pas(string triggerEvent, string statePatientId, string mrn, string visit, string discharged = "", string title = "MR",
            string familyName = "Smith", string givenName = "Harold", string dateOfBirth = "19410120", string sex = "M",
            string identifiers = "~NX901234^^^AUSDVA^DVA", string segments = "")
        {
            return string.Format(Message, triggerEvent, Unique("C"), statePatientId, mrn, title, familyName, givenName, dateOfBirth, sex, identifiers, visit, discharged, segments);
        }

        /// <summary>Admits a new patient (a new state patient id, MRN and visit) and gives its MRN.</summary>
        public static string Admit(out string visit, string familyName = "Smith", string givenName = "Harold", string dateOfBirth = "19410120", string sex = "M", string identifiers = "~NX901234^^^AUSDVA^DVA")
        {
            string mrn = Unique("M");
            visit = Unique("V");
            string acknowledgement = Load(Pas("A01", Unique("S"), mrn, visit, familyName: familyName, givenName: givenName, dateOfBirth: dateOfBirth, sex: sex, identifiers: identifiers));
            if (!acknowledgement.Contains("MSA|AA|"))
            {
                throw new InvalidOperationException("The admission was not accepted: " + acknowledgement);
            }

            return mrn;
        }
    }
}
