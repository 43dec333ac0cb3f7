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
    /// the HI Service stand-in knows (stubs/Torvirix/Data/people.xml), each admission under an MRN and visit of its own.
    /// A person is always admitted under one state patient id, so that the data store holds one patient (patient
    /// master) for the person: the IHI of a second patient with the same IHI or details is not active.
    /// </summary>
    public static class Patients
    {
        public const string Hospital = "LGH", CodeSystem = "pasFacCd";

        public static readonly UserDetails User = new UserDetails { Role = UserRole.Local, Login = "tester", Domain = "test", Name = "Tester" };

        public static readonly LocalUser V2User = new LocalUser { AccessingHpio = "8003621111111111", Login = "tester", Domain = "test", FamilyName = "Tester" };

        /// <summary>Has an advertised PCEHR that needs no access code.</summary>
        public static readonly Person Ingrid = new Person("SOLSEN0807", "Olsen", "Ingrid", new DateTime(1968, 5, 12), "F", "52345678211", "8003601000000807");

        /// <summary>Has an advertised PCEHR that needs an access code.</summary>
        public static readonly Person Peter = new Person("SKOWAL0815", "Kowalski", "Peter", new DateTime(1959, 9, 23), "M", "28765432511", "8003601000000815");

        /// <summary>Has no PCEHR.</summary>
        public static readonly Person Aroha = new Person("SNGATA0823", "Ngata", "Aroha", new DateTime(1985, 2, 7), "F", "43218765212", "8003601000000823");

        /// <summary>Has no PCEHR and may be registered for one (stubs/Torvirix/Data/pcehr.xml).</summary>
        public static readonly Person Linh = new Person("SNGUYE0377", "Nguyen", "Linh", new DateTime(1990, 6, 30), "F", "40000002211", "8003601000000377");

        /// <summary>A dependant with no PCEHR, whose representative is Jane Citizen (8003601000000112).</summary>
        public static readonly Person Mia = new Person("SCITIZ0708", "Citizen", "Mia", new DateTime(2016, 8, 19), "F", "30000001213", "8003601000000708");

        /// <summary>
        /// A patient administration message: {0} event, {1} control id, {2} state patient id, {3} MRN, {4} title,
        /// {5} family name, {6} given name, {7} date of birth, {8} sex, {9} Medicare card number and IRN, {10} visit
        /// number, {11} discharge time, {12} further segments, {13} admission time.
        /// </summary>
        private const string Message =
            "MSH|^~\\&|PAS|LGH|HIPS|LGH|20240501101500||ADT^{0}^ADT_A01|{1}|P|2.4\r" +
            "EVN|{0}|20240501101500\r" +
            "PID|1||{2}^^^LGH^PI~{3}^^^LGH^PT~{9}^^^AUSHIC^MC||{5}^{6}^^^{4}^^L||{7}|{8}|||1 Main St^^Sydney^NSW^2000^1101^H||(02) 9999 0000^PRN\r" +
            "{12}" +
            "PV1|1|I|WARD1^^^LGH||||DOC1^Jones^Mary||||||||||||{10}|||||||||||||||||||||||||{13}|{11}\r";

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

        /// <summary>The MRN of the local hospital, as V2 operations take it.</summary>
        public static HIPS.ServiceContracts.Common.DTO.PatientIdentifier.Mrn V2Mrn(string value)
        {
            return new HIPS.ServiceContracts.Common.DTO.PatientIdentifier.Mrn { Value = value, HospitalCode = Hospital, HospitalCodeSystem = CodeSystem };
        }

        /// <summary>Loads one HL7 message through the database loader and gives its acknowledgement.</summary>
        public static string Load(string message)
        {
            return Backend.Call(new DatabaseLoaderProxy("Loader"), p => p.NotifyPasEvent(message));
        }

        /// <summary>A patient administration message about a person.</summary>
        public static string Pas(string triggerEvent, Person person, string mrn, string visit, string discharged = "", string title = "", string segments = "", string admitted = "20240501100000")
        {
            return string.Format(Message, triggerEvent, Unique("C"), person.StatePatientId, mrn, title, person.FamilyName, person.GivenName,
                person.DateOfBirth.ToString("yyyyMMdd"), person.Sex, person.Medicare, visit, discharged, segments, admitted);
        }

        /// <summary>Admits a person under a new MRN and visit, and gives the MRN.</summary>
        public static string Admit(Person person, out string visit)
        {
            string mrn = Unique("M");
            visit = Unique("V");
            string acknowledgement = Load(Pas("A01", person, mrn, visit));
            if (!acknowledgement.Contains("MSA|AA|"))
            {
                throw new InvalidOperationException("The admission was not accepted: " + acknowledgement);
            }

            return mrn;
        }

        /// <summary>Admits a person under a new MRN and visit, and gives the MRN.</summary>
        public static string Admit(Person person)
        {
            string visit;
            return Admit(person, out visit);
        }

        /// <summary>A person of the HI Service stand-in, as a patient administration system knows the person.</summary>
        public sealed class Person
        {
            public Person(string statePatientId, string familyName, string givenName, DateTime dateOfBirth, string sex, string medicare, string ihi)
            {
                StatePatientId = statePatientId;
                FamilyName = familyName;
                GivenName = givenName;
                DateOfBirth = dateOfBirth;
                Sex = sex;
                Medicare = medicare;
                Ihi = ihi;
            }

            public string StatePatientId { get; private set; }

            public string FamilyName { get; private set; }

            public string GivenName { get; private set; }

            public DateTime DateOfBirth { get; private set; }

            /// <summary>M, F, I or N.</summary>
            public string Sex { get; private set; }

            /// <summary>The Medicare card number followed by the IRN.</summary>
            public string Medicare { get; private set; }

            public string Ihi { get; private set; }
        }
    }
}
