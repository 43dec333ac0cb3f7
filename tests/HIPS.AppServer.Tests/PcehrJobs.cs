using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.ServiceContracts.Cda.Message;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual;
using HIPS.ServiceContracts.Common.DTO.UserIdentity;
using HIPS.SMD.Tests;
using Dto = HIPS.ServiceContracts.Common.DTO;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The callers of the app server's PCEHR and CDA jobs and what they work on: a local user of the local hospital
    /// (LGH in the PcehrDataStore's code systems), patients admitted through the HL7 database loader (people the HI
    /// Service stand-in knows, stubs/Torvirix/Data/people.xml, each admission under an MRN and visit of its own; a
    /// person always under one state patient id, so that the data store holds one patient for the person and the
    /// person's IHI stays active: a second patient with the same IHI would make it a duplicate), level 1A
    /// discharge summaries made for them by the CDA service, their upload through the PCEHR queue, and result messages
    /// (HL7 ORU) of their reports. The PCEHR stand-in's store outlives a reset of the data store, so a record holds
    /// the documents of earlier runs too: the jobs find their own by their ids.
    /// </summary>
    public static class PcehrJobs
    {
        public const string Hospital = "LGH", CodeSystem = "pasFacCd";

        /// <summary>The IHIs of people.xml: Olivia Park's PCEHR is open to any organisation, Daniel Park's needs a
        /// code (pcehr.xml), George Walker's is the one of the emergency access, Wei Chen has no PCEHR.</summary>
        public const string OliviaIhi = "8003601000000849", DanielIhi = "8003601000000856", GeorgeIhi = "8003601000000864", WeiIhi = "8003601000000914";

        /// <summary>The access code of Daniel Park's PCEHR (pcehr.xml).</summary>
        public const string DanielAccessCode = "PRKD5194";

        /// <summary>The HPI-I of the author of the documents (providers.xml).</summary>
        public const string AuthorHpii = "8003612000000184";

        public static readonly UserDetails User = new UserDetails { Role = UserRole.Local, Login = "tester", Domain = "test", Name = "Tester" };

        public static readonly LocalUser V2User = new LocalUser { AccessingHpio = "8003621111111111", Login = "tester", Domain = "test", FamilyName = "Tester" };

        /// <summary>The admission time of every patient admitted here: recent, so that its documents are in the
        /// PCEHR's recent documents and views.</summary>
        public static readonly DateTime Admitted = DateTime.Today.AddDays(-3).AddHours(10);

        /// <summary>A small PDF document: the report or discharge summary the CDA documents stand for.</summary>
        public static readonly byte[] Pdf = Encoding.ASCII.GetBytes("%PDF-1.4\n1 0 obj<</Type/Catalog>>endobj\ntrailer<</Root 1 0 R>>\n%%EOF\n");

        private const string Admission =
            "MSH|^~\\&|PAS|LGH|HIPS|LGH|{0:yyyyMMddHHmmss}||ADT^A01^ADT_A01|{1}|P|2.4\r" +
            "EVN|A01|{0:yyyyMMddHHmmss}\r" +
            "PID|1||{2}^^^LGH^PI~{3}^^^LGH^PT~{4}||{5}||{6}|{7}|||1 Main St^^Sydney^NSW^2000^1101^H||(02) 9999 0000^PRN\r" +
            "PV1|1|I|WARD1^^^LGH||||DOC1^Jones^Mary||||||||||||{8}|||||||||||||||||||||||||{0:yyyyMMddHHmmss}\r";

        private const string Result =
            "MSH|^~\\&|LAB|LGH|HIPS|LGH|{0:yyyyMMddHHmmss}||ORU^R01^ORU_R01|{1}|P|2.4\r" +
            "PID|1||{2}^^^LGH^MR~29531478511^^^AUSHIC^MC||Park^Olivia^^^MS^^L||19790708|F||{3}\r" +
            "OBR|1|PL{1}|FL{1}|{4}|||{5:yyyyMMddHHmmss}|||||||||DOC1^Jones^Mary||||||{0:yyyyMMddHHmmss}||{6}|F|||||||" + AuthorHpii + "&Jones&Mary&&&&&&&AUSHIC\r" +
            "OBX|1|FT|{4}||{7}||||||F\r";

        /// <summary>A value unique to one test run, with a prefix.</summary>
        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
        }

        /// <summary>Admits Olivia Park (Medicare card 2953147851, IRN 1) and gives her MRN.</summary>
        public static string AdmitOlivia()
        {
            return Admit("SPARKO0849", "29531478511^^^AUSHIC^MC", "Park^Olivia^^^MS^^L", "19790708", "F");
        }

        /// <summary>Admits Daniel Park (Medicare card 2953147851, IRN 2) and gives his MRN.</summary>
        public static string AdmitDaniel()
        {
            return Admit("SPARKD0856", "29531478512^^^AUSHIC^MC", "Park^Daniel^^^MR^^L", "19760221", "M");
        }

        /// <summary>Admits George Walker (DVA NX905678) and gives his MRN.</summary>
        public static string AdmitGeorge()
        {
            return Admit("SWALKE0864", "NX905678^^^AUSDVA^DVA", "Walker^George^^^MR^^L", "19440611", "M");
        }

        /// <summary>Admits Wei Chen (Medicare card 3141592631, IRN 1), who has no PCEHR, and gives his MRN.</summary>
        public static string AdmitWei()
        {
            return Admit("SCHEN00914", "31415926311^^^AUSHIC^MC", "Chen^Wei^^^MR^^L", "19880417", "M");
        }

        /// <summary>The MRN of the local hospital, as the version 1 operations take it.</summary>
        public static HIPS.CommonSchemas.PatientIdentifier.Mrn Mrn(string value)
        {
            return new HIPS.CommonSchemas.PatientIdentifier.Mrn(value, Hospital, CodeSystem);
        }

        /// <summary>The MRN of the local hospital, as the version 2 operations take it.</summary>
        public static Dto.PatientIdentifier.Mrn DtoMrn(string value)
        {
            return new Dto.PatientIdentifier.Mrn { Value = value, HospitalCode = Hospital, HospitalCodeSystem = CodeSystem };
        }

        /// <summary>The header of a discharge summary of the admission: authored, authenticated and looked after by
        /// Dr Mary Anne Jones, discharged home two days after admission.</summary>
        public static Dto.CdaHeaderMetadata Header()
        {
            Func<ParticipatingProvider> jones = () => new ParticipatingProvider { Title = "Dr", GivenNames = "Mary Anne", FamilyName = "Jones", Hpii = AuthorHpii };
            return new Dto.CdaHeaderMetadata
            {
                AdmissionDateTime = Admitted,
                DischargeDateTime = Admitted.AddDays(2),
                DocumentCreationDateTime = Admitted.AddDays(2),
                DocumentAuthor = jones(),
                LegalAuthenticator = jones(),
                ResponsibleHealthProfessional = jones(),
                ModeOfSeparation = ModeOfSeparation.Home,
                SourceDocumentStatus = SourceDocumentStatus.Final
            };
        }

        /// <summary>Makes the level 1A discharge summary of the patient's admission with the CDA service; a new
        /// version of the admission's document set each time.</summary>
        public static Dto.CdaDocumentDetails DischargeSummary(string mrn)
        {
            return Backend.Call(new CdaProxy("Cda"), p => p.CreateDischargeSummaryLevel1A(new CreateDischargeSummaryLevel1ARequest
            {
                User = V2User, PdfDocument = Pdf, PatientIdentifier = DtoMrn(mrn), CdaHeaderMetadata = Header()
            })).Data;
        }

        /// <summary>Places the upload of a CDA document of the patient's admission on the PCEHR queue.</summary>
        public static HipsResponse Upload(string mrn, Dto.CdaDocumentDetails document)
        {
            var attachments = document.Attachments.Select(a => new HIPS.PcehrSchemas.Attachment { FileName = a.FileName, Contents = a.Content }).ToArray();
            return Backend.Call(new PCEHRProxy("PCEHR"), p => p.UploadOrSupersedeDocument(document.CdaDocumentXmlBytes, Mrn(mrn), User, attachments, Admitted));
        }

        /// <summary>Makes a discharge summary of the patient's admission, uploads it and waits until the queue has
        /// carried the upload out; gives the document.</summary>
        public static Dto.CdaDocumentDetails Uploaded(string mrn)
        {
            Dto.CdaDocumentDetails document = DischargeSummary(mrn);
            HipsResponse response = Upload(mrn, document);
            if (response.Status != HipsResponseIndicator.Success)
            {
                throw new InvalidOperationException("The upload was not queued: " + response);
            }

            PcehrMessageQueue item = Settled(mrn, DocumentId(document.CdaDocumentXmlBytes));
            if (item.QueueStatusId != (int)QueueStatus.Complete)
            {
                throw new InvalidOperationException("The upload failed: " + item.Details);
            }

            return document;
        }

        /// <summary>The queue item of the admission's operation on the document (by document id, or the removal of
        /// the set) once the queue has carried it out (at most a minute).</summary>
        public static PcehrMessageQueue Settled(string mrn, string documentId, QueueOperation operation = QueueOperation.UploadOrSupersedeDocument)
        {
            return Settled(() => Backend.Call(new PCEHRProxy("PCEHR"), p => p.GetOperationStatus(Mrn(mrn), Admitted, User)).QueuedOperations
                .LastOrDefault(q => q.QueueOperationId == (int)operation && (operation == QueueOperation.RemoveDocument ? q.SourceSystemSetId == documentId : q.SourceSystemDocumentId == documentId)));
        }

        /// <summary>Calls until the queue item it finds is carried out (complete or failed; at most a minute).</summary>
        public static PcehrMessageQueue Settled(Func<PcehrMessageQueue> find)
        {
            for (int i = 0; ; i++)
            {
                PcehrMessageQueue item = find();
                if ((item != null && (item.QueueStatusId == (int)QueueStatus.Complete || item.QueueStatusId == (int)QueueStatus.Failed)) || i >= 60)
                {
                    return item;
                }

                Thread.Sleep(1000);
            }
        }

        /// <summary>The document id of a CDA document (the root of its id).</summary>
        public static string DocumentId(byte[] cdaDocument)
        {
            return Read(cdaDocument, "/x:ClinicalDocument/x:id/@root");
        }

        /// <summary>The document set id of a CDA document (the root of its set id).</summary>
        public static string SetId(byte[] cdaDocument)
        {
            return Read(cdaDocument, "/x:ClinicalDocument/x:setId/@root");
        }

        /// <summary>A pathology (HM, haematology) or diagnostic imaging (CT) result message of Olivia Park's MRN:
        /// the report of a test done an hour before its result two hours ago, by Dr Mary Jones; with an indigenous
        /// status (PID-10) unless it is left out. The control id is the order's number.</summary>
        public static string ResultMessage(string mrn, string controlId, bool imaging = false, string indigenousStatus = "4")
        {
            DateTime reported = DateTime.Now.AddHours(-2);
            return string.Format(Result, reported, controlId, mrn, indigenousStatus, imaging ? "CTHD^CT Head^LOCAL" : "26604007^FBC^SCT", reported.AddHours(-1),
                imaging ? "CT" : "HM", imaging ? "No acute intracranial abnormality" : "Haemoglobin 135 g/L");
        }

        private static string Admit(string statePatientId, string identifier, string name, string dateOfBirth, string sex)
        {
            string mrn = Unique("M");
            string acknowledgement = Backend.Call(new DatabaseLoaderProxy("Loader"), p => p.NotifyPasEvent(string.Format(Admission, Admitted, Unique("C"), statePatientId, mrn, identifier, name, dateOfBirth, sex, Unique("V"))));
            if (!acknowledgement.Contains("MSA|AA|"))
            {
                throw new InvalidOperationException("The admission was not accepted: " + acknowledgement);
            }

            return mrn;
        }

        private static string Read(byte[] cdaDocument, string xpath)
        {
            var document = new XmlDocument();
            document.Load(new MemoryStream(cdaDocument));
            var namespaces = new XmlNamespaceManager(document.NameTable);
            namespaces.AddNamespace("x", "urn:hl7-org:v3");
            return document.SelectSingleNode(xpath, namespaces).Value;
        }
    }
}
