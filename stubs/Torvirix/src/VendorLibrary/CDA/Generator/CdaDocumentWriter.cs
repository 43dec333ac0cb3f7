// Stand-in for the Torvirix vendor library (CDA generator): writes a checked document model as CDA
// R2 XML. Healthcare identifiers are written in the Australian form (an ext:asEntityIdentifier whose
// ext:id root is the national identifier OID arc followed by the 16-digit number, named IHI, HPI-I
// or HPI-O); local identifiers (medical record numbers, provider numbers, order numbers) take the
// custodian's HPI-O OID as root. Attached files are referenced by their file name in the package.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Torvirix.VendorLibrary.CDA.Common;
using Torvirix.VendorLibrary.CDA.Common.Enums;
using Torvirix.VendorLibrary.CDA.Generator.Enums;
using Torvirix.VendorLibrary.CDA.SCSModel;
using Torvirix.VendorLibrary.CDA.SCSModel.Common;
using Torvirix.VendorLibrary.CDA.SCSModel.Common.Entities;
using Torvirix.VendorLibrary.CDA.SCSModel.Pathology;
using Torvirix.VendorLibrary.Common;
using CdaNullFlavor = Torvirix.HL7.CDA.NullFlavor;

namespace Torvirix.VendorLibrary.CDA.Generator
{
    /// <summary>
    /// Builds one CDA document.
    /// </summary>
    internal class CdaDocumentWriter
    {
        /// <summary>The HL7 v3 namespace.</summary>
        internal const string Hl7Namespace = "urn:hl7-org:v3";

        /// <summary>The namespace of the Australian CDA extensions.</summary>
        internal const string ExtensionNamespace = "http://ns.electronichealth.net.au/Ci.Cda.Extensions/3.0";

        /// <summary>The XML schema instance namespace.</summary>
        internal const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>The document type of a pathology result report.</summary>
        internal static readonly DocumentType PathologyReportType = new DocumentType("100.32001", CodingSystem.NCTIS, "Pathology Report");

        /// <summary>The document type of a diagnostic imaging report.</summary>
        internal static readonly DocumentType DiagnosticImagingReportType = new DocumentType("100.16957", CodingSystem.NCTIS, "Diagnostic Imaging Report");

        /// <summary>The document type of a discharge summary.</summary>
        internal static readonly DocumentType DischargeSummaryType = new DocumentType("18842-5", CodingSystem.LOINC, "Discharge Summary");

        /// <summary>The OID arc of the national healthcare identifiers.</summary>
        private const string HealthIdentifierOidPrefix = "1.2.36.1.2001.1003.0.";

        private const string SnomedOid = "2.16.840.1.113883.6.96";

        private const string SnomedName = "SNOMED CT-AU";

        private const string DiagnosticServiceOid = "2.16.840.1.113883.12.74";

        private const string IdentifierTypeOid = "2.16.840.1.113883.12.203";

        private readonly BaseCDAModel model;

        private readonly string localIdentifierRoot;

        private int mediaCount;

        /// <summary>
        /// Starts a document for the model.
        /// </summary>
        /// <param name="model">The checked model.</param>
        internal CdaDocumentWriter(BaseCDAModel model)
        {
            this.model = model;
            localIdentifierRoot = HealthIdentifierOidPrefix + model.Custodian.Hpio;
            Document = new XmlDocument();
            Document.AppendChild(Document.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement root = Document.CreateElement("ClinicalDocument", Hl7Namespace);
            root.SetAttribute("xmlns:ext", ExtensionNamespace);
            root.SetAttribute("xmlns:xsi", XsiNamespace);
            Document.AppendChild(root);
        }

        /// <summary>
        /// The document.
        /// </summary>
        internal XmlDocument Document { get; private set; }

        /// <summary>
        /// Writes the header: identification, patient, author, custodian, legal authenticator,
        /// requester and order, and encounter.
        /// </summary>
        internal void WriteHeader(DocumentType type, Practitioner requester, string orderIdentifier, string requestedTestName, string accessionNumber)
        {
            XmlElement root = Document.DocumentElement;
            XmlElement typeId = Element(root, "typeId");
            typeId.SetAttribute("root", "2.16.840.1.113883.1.3");
            typeId.SetAttribute("extension", "POCD_HD000040");
            WriteInstanceIdentifier(Element(root, "id"), model.DocumentId);
            XmlElement code = Element(root, "code");
            code.SetAttribute("code", type.Code);
            code.SetAttribute("codeSystem", type.CodingSystem.GetAttributeValue<NameAttribute, string>(a => a.Code));
            code.SetAttribute("codeSystemName", type.CodingSystem.GetAttributeValue<NameAttribute, string>(a => a.Name));
            code.SetAttribute("displayName", type.DisplayName);
            Text(root, "title", type.DisplayName);
            Time(root, "effectiveTime", model.DocumentCreationTime);
            Element(root, "confidentialityCode").SetAttribute("nullFlavor", CdaNullFlavor.NA.ToString());
            Element(root, "languageCode").SetAttribute("code", "en-AU");
            if (!string.IsNullOrWhiteSpace(model.SetId))
            {
                WriteInstanceIdentifier(Element(root, "setId"), model.SetId);
                Element(root, "versionNumber").SetAttribute("value", (model.Version ?? 1).ToString(CultureInfo.InvariantCulture));
            }

            WriteRecordTarget(root);

            XmlElement author = Element(root, "author");
            Time(author, "time", model.DocumentCreationTime);
            XmlElement assignedAuthor = Element(author, "assignedAuthor");
            NewId(assignedAuthor);
            WriteTelecoms(assignedAuthor, model.Author.Telecoms);
            WriteProviderPerson(Element(assignedAuthor, "assignedPerson"), model.Author, true);

            XmlElement custodianOrganisation = Element(Element(Element(root, "custodian"), "assignedCustodian"), "representedCustodianOrganization");
            NewId(custodianOrganisation);
            Text(custodianOrganisation, "name", model.Custodian.Name);
            WriteHealthIdentifier(custodianOrganisation, model.Custodian.Hpio, "HPI-O");

            if (model.LegalAuthenticator != null)
            {
                XmlElement legalAuthenticator = Element(root, "legalAuthenticator");
                Time(legalAuthenticator, "time", model.DocumentCreationTime);
                Element(legalAuthenticator, "signatureCode").SetAttribute("code", "S");
                XmlElement assignedEntity = Element(legalAuthenticator, "assignedEntity");
                NewId(assignedEntity);
                WriteTelecoms(assignedEntity, model.LegalAuthenticator.Telecoms);
                WriteProviderPerson(Element(assignedEntity, "assignedPerson"), model.LegalAuthenticator, true);
            }

            if (requester != null)
            {
                XmlElement participant = Element(root, "participant");
                participant.SetAttribute("typeCode", "REF");
                XmlElement associatedEntity = Element(participant, "associatedEntity");
                associatedEntity.SetAttribute("classCode", "PROV");
                NewId(associatedEntity);
                WriteTelecoms(associatedEntity, requester.Telecoms);
                WriteProviderPerson(Element(associatedEntity, "associatedPerson"), requester, false);
                if (requester.Employer != null && !string.IsNullOrWhiteSpace(requester.Employer.Name))
                {
                    XmlElement scopingOrganization = Element(associatedEntity, "scopingOrganization");
                    Text(scopingOrganization, "name", requester.Employer.Name);
                    WriteHealthIdentifier(scopingOrganization, requester.Employer.Hpio, "HPI-O");
                }
            }

            if (!string.IsNullOrWhiteSpace(orderIdentifier) || !string.IsNullOrWhiteSpace(accessionNumber))
            {
                XmlElement order = Element(Element(root, "inFulfillmentOf"), "order");
                order.SetAttribute("classCode", "ACT");
                order.SetAttribute("moodCode", "RQO");
                if (!string.IsNullOrWhiteSpace(orderIdentifier))
                {
                    WriteLocalIdentifier(Element(order, "id"), orderIdentifier, "Placer Order Number");
                }
                if (!string.IsNullOrWhiteSpace(accessionNumber))
                {
                    WriteLocalIdentifier(Element(order, "id"), accessionNumber, "Accession Number");
                }
                if (!string.IsNullOrWhiteSpace(requestedTestName))
                {
                    Text(Element(order, "code"), "originalText", requestedTestName);
                }
            }

            if (model.Encounter != null)
            {
                WriteEncounter(root, model.Encounter);
            }
        }

        /// <summary>
        /// Starts the structured body and returns it.
        /// </summary>
        internal XmlElement StartStructuredBody()
        {
            return Element(Element(Document.DocumentElement, "component"), "structuredBody");
        }

        /// <summary>
        /// Writes the level 1A body: the attached document as the non-XML body.
        /// </summary>
        internal void WriteNonXmlBody(ExternalData document)
        {
            XmlElement text = Element(Element(Element(Document.DocumentElement, "component"), "nonXMLBody"), "text");
            WriteEncapsulatedReference(text, document);
        }

        /// <summary>
        /// Writes the section of pathology test results: a table and one observation per result.
        /// </summary>
        internal void WritePathologyTestResults(XmlElement body, List<PathologyTestResult> results)
        {
            XmlElement section = StartSection(body, "Pathology Test Results");
            XmlElement table = StartTable(section, "Test", "Discipline", "Status", "Observed", "Specimen Collected", "Reported By");
            foreach (PathologyTestResult result in results)
            {
                AddRow(table,
                    DisplayText(result.TestResultName),
                    result.PathologyDiscipline.HasValue ? result.PathologyDiscipline.Value.GetAttributeValue<NameAttribute, string>(a => a.Name) : string.Empty,
                    DisplayText(result.OverallTestResultStatus),
                    DisplayTime(result.ObservationDateTime),
                    result.TestSpecimenDetail == null ? string.Empty : DisplayTime(result.TestSpecimenDetail.CollectionDateTime),
                    result.ReportingPathologistForTestResult);

                XmlElement observation = StartObservation(section);
                WriteCode(Element(observation, "code"), result.TestResultName);
                Element(observation, "statusCode").SetAttribute("code", "completed");
                Time(observation, "effectiveTime", result.ObservationDateTime);
                WriteReporter(observation, result.ReportingPathologistForTestResult);
                if (result.PathologyDiscipline.HasValue)
                {
                    XmlElement value = WriteComponentObservation(observation, "310074003", "Pathology service");
                    value.SetAttribute("code", result.PathologyDiscipline.Value.GetAttributeValue<NameAttribute, string>(a => a.Code));
                    value.SetAttribute("codeSystem", DiagnosticServiceOid);
                    value.SetAttribute("codeSystemName", "HL7 Diagnostic Service Section ID");
                    value.SetAttribute("displayName", result.PathologyDiscipline.Value.GetAttributeValue<NameAttribute, string>(a => a.Name));
                }
                WriteCode(WriteComponentObservation(observation, "308552006", "Report status"), result.OverallTestResultStatus);
                if (result.TestSpecimenDetail != null && result.TestSpecimenDetail.CollectionDateTime != null)
                {
                    XmlElement procedure = StartComponentProcedure(observation);
                    SetSnomedCode(Element(procedure, "code"), "17636008", "Specimen collection");
                    Element(procedure, "statusCode").SetAttribute("code", "completed");
                    Time(procedure, "effectiveTime", result.TestSpecimenDetail.CollectionDateTime);
                }
            }
        }

        /// <summary>
        /// Writes the section of imaging examination results: a table and one observation per
        /// result.
        /// </summary>
        internal void WriteImagingExaminationResults(XmlElement body, List<IDiagnosticImagingExaminationResult> results)
        {
            XmlElement section = StartSection(body, "Imaging Examination Results");
            XmlElement table = StartTable(section, "Examination", "Modality", "Anatomical Site", "Procedure", "Imaged", "Status", "Observed", "Reported By");
            foreach (IDiagnosticImagingExaminationResult result in results)
            {
                ISO8601DateTime imageDateTime = result.ExaminationDetails == null ? null : result.ExaminationDetails.ImageDateTime;
                AddRow(table,
                    DisplayText(result.ExaminationResultName),
                    DisplayText(result.Modality),
                    result.AnatomicalSite,
                    result.ExaminationProcedure,
                    DisplayTime(imageDateTime),
                    DisplayText(result.OverallResultStatus),
                    DisplayTime(result.ObservationDateTime),
                    result.ReportingRadiologistForImagingExaminationResult);

                XmlElement observation = StartObservation(section);
                WriteCode(Element(observation, "code"), result.ExaminationResultName);
                Element(observation, "statusCode").SetAttribute("code", "completed");
                Time(observation, "effectiveTime", result.ObservationDateTime);
                if (result.Modality != null)
                {
                    WriteCode(Element(observation, "methodCode"), result.Modality);
                }
                if (!string.IsNullOrWhiteSpace(result.AnatomicalSite))
                {
                    Text(Element(observation, "targetSiteCode"), "originalText", result.AnatomicalSite);
                }
                WriteReporter(observation, result.ReportingRadiologistForImagingExaminationResult);
                WriteCode(WriteComponentObservation(observation, "308552006", "Report status"), result.OverallResultStatus);
                if (!string.IsNullOrWhiteSpace(result.ExaminationProcedure) || imageDateTime != null)
                {
                    XmlElement procedure = StartComponentProcedure(observation);
                    XmlElement procedureCode = Element(procedure, "code");
                    if (string.IsNullOrWhiteSpace(result.ExaminationProcedure))
                    {
                        procedureCode.SetAttribute("nullFlavor", CdaNullFlavor.NI.ToString());
                    }
                    else
                    {
                        Text(procedureCode, "originalText", result.ExaminationProcedure);
                    }
                    Element(procedure, "statusCode").SetAttribute("code", "completed");
                    if (imageDateTime != null)
                    {
                        Time(procedure, "effectiveTime", imageDateTime);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the section that holds the report itself: the narrative, a link to the attached
        /// document, the attached document as observation media, and the report status.
        /// </summary>
        internal void WriteReportDocument(XmlElement body, string narrativeText, ICodableText reportStatus)
        {
            XmlElement section = StartSection(body, "Report");
            XmlElement text = (XmlElement)section.SelectSingleNode("*[local-name()='text']");
            if (!string.IsNullOrWhiteSpace(narrativeText))
            {
                Text(text, "paragraph", narrativeText);
            }
            WriteObservationMedia(section, text, model.AttachedDocument);
            if (reportStatus != null)
            {
                Text(text, "paragraph", "Report status: " + DisplayText(reportStatus));
                XmlElement entry = Element(section, "entry");
                XmlElement observation = Element(entry, "observation");
                observation.SetAttribute("classCode", "OBS");
                observation.SetAttribute("moodCode", "EVN");
                NewId(observation);
                SetSnomedCode(Element(observation, "code"), "308552006", "Report status");
                Element(observation, "statusCode").SetAttribute("code", "completed");
                XmlElement value = Element(observation, "value");
                SetCodedValueType(value);
                WriteCode(value, reportStatus);
            }
        }

        /// <summary>
        /// Writes the section of further attached files, when there are any.
        /// </summary>
        internal void WriteAttachments(XmlElement body, List<ExternalData> attachments)
        {
            if (attachments == null || attachments.Count == 0)
            {
                return;
            }
            XmlElement section = StartSection(body, "Attachments");
            XmlElement text = (XmlElement)section.SelectSingleNode("*[local-name()='text']");
            foreach (ExternalData attachment in attachments)
            {
                WriteObservationMedia(section, text, attachment);
            }
        }

        private void WriteRecordTarget(XmlElement root)
        {
            SubjectOfCare subject = model.SubjectOfCare;
            XmlElement patientRole = Element(Element(root, "recordTarget"), "patientRole");
            NewId(patientRole);
            if (subject.Addresses != null)
            {
                foreach (IAddress address in subject.Addresses.Where(a => a != null))
                {
                    WriteAddress(patientRole, address);
                }
            }
            WriteTelecoms(patientRole, subject.Telecoms);

            XmlElement patient = Element(patientRole, "patient");
            foreach (PersonName name in subject.Names)
            {
                WriteName(patient, name);
            }
            XmlElement gender = Element(patient, "administrativeGenderCode");
            gender.SetAttribute("code", subject.Sex.GetAttributeValue<NameAttribute, string>(a => a.Code));
            gender.SetAttribute("codeSystem", "2.16.840.1.113883.13.68");
            gender.SetAttribute("codeSystemName", "AS 5017-2006 Health Care Client Identifier Sex");
            gender.SetAttribute("displayName", subject.Sex.GetAttributeValue<NameAttribute, string>(a => a.Name));
            Time(patient, "birthTime", subject.DateOfBirth);
            if (subject.IndigenousStatus != IndigenousStatus.Default)
            {
                XmlElement ethnicGroup = Element(patient, "ethnicGroupCode");
                ethnicGroup.SetAttribute("code", subject.IndigenousStatus.GetAttributeValue<NameAttribute, string>(a => a.Code));
                ethnicGroup.SetAttribute("codeSystem", "2.16.840.1.113883.3.879.291036");
                ethnicGroup.SetAttribute("codeSystemName", "METeOR Indigenous Status");
                ethnicGroup.SetAttribute("displayName", subject.IndigenousStatus.GetAttributeValue<NameAttribute, string>(a => a.Name));
            }
            WriteHealthIdentifier(patient, subject.Ihi, "IHI");
            if (!string.IsNullOrWhiteSpace(subject.Mrn))
            {
                WriteLocalEntityIdentifier(patient, subject.Mrn, subject.MrnAssigningAuthorityName ?? model.Custodian.Name, "MR", "Medical record number");
            }
        }

        private void WriteEncounter(XmlElement root, Encounter encounter)
        {
            XmlElement encompassingEncounter = Element(Element(root, "componentOf"), "encompassingEncounter");
            NewId(encompassingEncounter);
            XmlElement effectiveTime = Element(encompassingEncounter, "effectiveTime");
            Time(effectiveTime, "low", encounter.AdmissionDateTime);
            if (encounter.DischargeDateTime != null)
            {
                Time(effectiveTime, "high", encounter.DischargeDateTime);
            }
            if (encounter.ResponsibleHealthProfessional != null)
            {
                XmlElement assignedEntity = Element(Element(encompassingEncounter, "responsibleParty"), "assignedEntity");
                NewId(assignedEntity);
                WriteTelecoms(assignedEntity, encounter.ResponsibleHealthProfessional.Telecoms);
                WriteProviderPerson(Element(assignedEntity, "assignedPerson"), encounter.ResponsibleHealthProfessional, true);
            }
            if (encounter.Facility != null)
            {
                XmlElement facility = Element(Element(encompassingEncounter, "location"), "healthCareFacility");
                NewId(facility);
                XmlElement wholeOrganization = Element(Element(Element(facility, "serviceProviderOrganization"), "asOrganizationPartOf"), "wholeOrganization");
                Text(wholeOrganization, "name", encounter.Facility.Name);
                WriteHealthIdentifier(wholeOrganization, encounter.Facility.Hpio, "HPI-O");
            }
        }

        /// <summary>
        /// Writes a provider's name, identifiers and employer into a person element.
        /// </summary>
        private void WriteProviderPerson(XmlElement person, Practitioner provider, bool withEmployer)
        {
            if (provider.Name == null || string.IsNullOrWhiteSpace(provider.Name.FamilyName))
            {
                Element(person, "name").SetAttribute("nullFlavor", CdaNullFlavor.NI.ToString());
            }
            else
            {
                WriteName(person, provider.Name);
            }
            WriteHealthIdentifier(person, provider.Hpii, "HPI-I");
            if (!string.IsNullOrWhiteSpace(provider.LocalIdentifier))
            {
                WriteLocalEntityIdentifier(person, provider.LocalIdentifier, model.Custodian.Name, "EI", "Employee number");
            }
            if (withEmployer && provider.Employer != null
                && (!string.IsNullOrWhiteSpace(provider.Employer.Name) || !string.IsNullOrWhiteSpace(provider.Employer.Hpio)))
            {
                XmlElement employment = ExtensionElement(person, "asEmployment");
                employment.SetAttribute("classCode", "EMP");
                XmlElement wholeOrganization = Element(Element(ExtensionElement(employment, "employerOrganization"), "asOrganizationPartOf"), "wholeOrganization");
                Text(wholeOrganization, "name", provider.Employer.Name);
                WriteHealthIdentifier(wholeOrganization, provider.Employer.Hpio, "HPI-O");
            }
        }

        private void WriteName(XmlElement parent, PersonName name)
        {
            XmlElement element = Element(parent, "name");
            if (name.NameUsage != NameUsage.Default)
            {
                element.SetAttribute("use", name.NameUsage.GetAttributeValue<NameAttribute, string>(a => a.Code));
            }
            foreach (string title in Present(name.Titles))
            {
                Text(element, "prefix", title);
            }
            foreach (string given in Present(name.GivenNames))
            {
                Text(element, "given", given);
            }
            Text(element, "family", name.FamilyName);
            foreach (string suffix in Present(name.NameSuffix))
            {
                Text(element, "suffix", suffix);
            }
        }

        private void WriteAddress(XmlElement parent, IAddress address)
        {
            XmlElement element = Element(parent, "addr");
            if (address.AddressPurpose != AddressPurpose.Default)
            {
                element.SetAttribute("use", address.AddressPurpose.GetAttributeValue<NameAttribute, string>(a => a.Code));
            }
            if (address.AustralianAddress != null)
            {
                AustralianAddress australian = address.AustralianAddress;
                foreach (string line in Present(australian.UnstructuredAddressLines))
                {
                    Text(element, "streetAddressLine", line);
                }
                Text(element, "city", australian.SuburbTownLocality);
                if (australian.State != AustralianState.Default)
                {
                    Text(element, "state", australian.State.GetAttributeValue<NameAttribute, string>(a => a.Code));
                }
                Text(element, "postalCode", australian.PostCode);
                Text(element, "country", "Australia");
            }
            else if (address.InternationalAddress != null)
            {
                InternationalAddress international = address.InternationalAddress;
                foreach (string line in Present(international.AddressLine))
                {
                    Text(element, "streetAddressLine", line);
                }
                Text(element, "state", international.StateProvince);
                Text(element, "postalCode", international.PostCode);
                if (international.Country != Country.Default)
                {
                    Text(element, "country", international.Country.GetAttributeValue<NameAttribute, string>(a => a.Name));
                }
            }
        }

        private void WriteTelecoms(XmlElement parent, List<Telecom> telecoms)
        {
            if (telecoms == null)
            {
                return;
            }
            foreach (Telecom telecom in telecoms.Where(t => t != null && !string.IsNullOrWhiteSpace(t.Address)))
            {
                XmlElement element = Element(parent, "telecom");
                if (telecom.Usage != TelecomUse.Default)
                {
                    element.SetAttribute("use", telecom.Usage.GetAttributeValue<NameAttribute, string>(a => a.Code));
                }
                string address = telecom.Address.Trim();
                if (telecom.Medium == TelecomMedium.Telephone || telecom.Medium == TelecomMedium.Fax)
                {
                    address = new string(address.Where(c => char.IsDigit(c) || c == '+').ToArray());
                }
                element.SetAttribute("value", telecom.Medium.GetAttributeValue<NameAttribute, string>(a => a.Code) + address);
            }
        }

        /// <summary>
        /// Writes a national healthcare identifier (IHI, HPI-I, HPI-O), when there is one.
        /// </summary>
        private void WriteHealthIdentifier(XmlElement parent, string number, string assigningAuthorityName)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                return;
            }
            XmlElement entityIdentifier = ExtensionElement(parent, "asEntityIdentifier");
            entityIdentifier.SetAttribute("classCode", "IDENT");
            XmlElement id = ExtensionElement(entityIdentifier, "id");
            id.SetAttribute("root", HealthIdentifierOidPrefix + number.Trim());
            id.SetAttribute("assigningAuthorityName", assigningAuthorityName);
            XmlElement area = ExtensionElement(entityIdentifier, "assigningGeographicArea");
            area.SetAttribute("classCode", "PLC");
            ExtensionText(area, "name", "National Identifier");
        }

        /// <summary>
        /// Writes an identifier local to the custodian, with its HL7 identifier type.
        /// </summary>
        private void WriteLocalEntityIdentifier(XmlElement parent, string value, string assigningAuthorityName, string typeCode, string typeName)
        {
            XmlElement entityIdentifier = ExtensionElement(parent, "asEntityIdentifier");
            entityIdentifier.SetAttribute("classCode", "IDENT");
            WriteLocalIdentifier(ExtensionElement(entityIdentifier, "id"), value, assigningAuthorityName);
            XmlElement code = ExtensionElement(entityIdentifier, "code");
            code.SetAttribute("code", typeCode);
            code.SetAttribute("codeSystem", IdentifierTypeOid);
            code.SetAttribute("codeSystemName", "Identifier Type (HL7)");
            code.SetAttribute("displayName", typeName);
        }

        private void WriteLocalIdentifier(XmlElement id, string value, string assigningAuthorityName)
        {
            id.SetAttribute("root", localIdentifierRoot);
            id.SetAttribute("extension", value.Trim());
            if (!string.IsNullOrWhiteSpace(assigningAuthorityName))
            {
                id.SetAttribute("assigningAuthorityName", assigningAuthorityName);
            }
        }

        /// <summary>
        /// Writes an instance identifier given as "root" or "root^extension".
        /// </summary>
        private static void WriteInstanceIdentifier(XmlElement id, string identifier)
        {
            string value = identifier.Trim();
            int separator = value.IndexOf('^');
            if (separator < 0)
            {
                id.SetAttribute("root", value);
            }
            else
            {
                id.SetAttribute("root", value.Substring(0, separator));
                id.SetAttribute("extension", value.Substring(separator + 1));
            }
        }

        private void WriteReporter(XmlElement observation, string reporterName)
        {
            if (string.IsNullOrWhiteSpace(reporterName))
            {
                return;
            }
            XmlElement performer = Element(observation, "performer");
            performer.SetAttribute("typeCode", "PRF");
            XmlElement assignedEntity = Element(performer, "assignedEntity");
            Element(assignedEntity, "id").SetAttribute("nullFlavor", CdaNullFlavor.NI.ToString());
            Text(Element(assignedEntity, "assignedPerson"), "name", reporterName.Trim());
        }

        private void WriteObservationMedia(XmlElement section, XmlElement text, ExternalData file)
        {
            mediaCount++;
            string id = "MEDIA" + mediaCount.ToString(CultureInfo.InvariantCulture);
            string caption = string.IsNullOrWhiteSpace(file.Caption) ? file.Path : file.Caption;
            if (file.ExternalDataMediaType == MediaType.Image_Png || file.ExternalDataMediaType == MediaType.Image_Jpeg)
            {
                XmlElement paragraph = Text(text, "paragraph", caption);
                Element(paragraph, "renderMultiMedia").SetAttribute("referencedObject", id);
            }
            else
            {
                XmlElement link = Text(Element(text, "paragraph"), "linkHtml", caption);
                link.SetAttribute("href", file.Path);
            }

            XmlElement entry = Element(section, "entry");
            XmlElement media = Element(entry, "observationMedia");
            media.SetAttribute("classCode", "OBS");
            media.SetAttribute("moodCode", "EVN");
            media.SetAttribute("ID", id);
            NewId(media);
            WriteEncapsulatedReference(Element(media, "value"), file);
        }

        /// <summary>
        /// Writes an encapsulated data element that references an attached file by name, with its
        /// media type and integrity check.
        /// </summary>
        private void WriteEncapsulatedReference(XmlElement value, ExternalData file)
        {
            value.SetAttribute("mediaType", file.ExternalDataMediaType.GetAttributeValue<NameAttribute, string>(a => a.Code));
            if (file.DigestValue != null && file.DigestValue.Length > 0)
            {
                value.SetAttribute("integrityCheck", Convert.ToBase64String(file.DigestValue));
                if (file.DigestCheckAlgorithm != DigestCheckAlgorithm.None)
                {
                    value.SetAttribute("integrityCheckAlgorithm", file.DigestCheckAlgorithm.GetAttributeValue<NameAttribute, string>(a => a.Code));
                }
            }
            Element(value, "reference").SetAttribute("value", file.Path);
        }

        private XmlElement StartSection(XmlElement body, string title)
        {
            XmlElement section = Element(Element(body, "component"), "section");
            NewId(section);
            Text(section, "title", title);
            Element(section, "text");
            return section;
        }

        private XmlElement StartTable(XmlElement section, params string[] headings)
        {
            XmlElement text = (XmlElement)section.SelectSingleNode("*[local-name()='text']");
            XmlElement table = Element(text, "table");
            XmlElement headRow = Element(Element(table, "thead"), "tr");
            foreach (string heading in headings)
            {
                Text(headRow, "th", heading);
            }
            Element(table, "tbody");
            return table;
        }

        private void AddRow(XmlElement table, params string[] cells)
        {
            XmlElement row = Element((XmlElement)table.LastChild, "tr");
            foreach (string cell in cells)
            {
                Element(row, "td").InnerText = cell ?? string.Empty;
            }
        }

        private XmlElement StartObservation(XmlElement section)
        {
            XmlElement observation = Element(Element(section, "entry"), "observation");
            observation.SetAttribute("classCode", "OBS");
            observation.SetAttribute("moodCode", "EVN");
            NewId(observation);
            return observation;
        }

        /// <summary>
        /// Adds a component observation with a SNOMED CT-AU code and returns its value element.
        /// </summary>
        private XmlElement WriteComponentObservation(XmlElement observation, string code, string displayName)
        {
            XmlElement relationship = Element(observation, "entryRelationship");
            relationship.SetAttribute("typeCode", "COMP");
            XmlElement component = Element(relationship, "observation");
            component.SetAttribute("classCode", "OBS");
            component.SetAttribute("moodCode", "EVN");
            SetSnomedCode(Element(component, "code"), code, displayName);
            Element(component, "statusCode").SetAttribute("code", "completed");
            XmlElement value = Element(component, "value");
            SetCodedValueType(value);
            return value;
        }

        private XmlElement StartComponentProcedure(XmlElement observation)
        {
            XmlElement relationship = Element(observation, "entryRelationship");
            relationship.SetAttribute("typeCode", "COMP");
            XmlElement procedure = Element(relationship, "procedure");
            procedure.SetAttribute("classCode", "PROC");
            procedure.SetAttribute("moodCode", "EVN");
            return procedure;
        }

        private void SetCodedValueType(XmlElement value)
        {
            XmlAttribute type = Document.CreateAttribute("xsi", "type", XsiNamespace);
            type.Value = "CD";
            value.SetAttributeNode(type);
        }

        private static void SetSnomedCode(XmlElement code, string value, string displayName)
        {
            code.SetAttribute("code", value);
            code.SetAttribute("codeSystem", SnomedOid);
            code.SetAttribute("codeSystemName", SnomedName);
            code.SetAttribute("displayName", displayName);
        }

        /// <summary>
        /// Writes a coded value (CD): code and coding system, display name, original text and
        /// translations, or a null flavour.
        /// </summary>
        private void WriteCode(XmlElement element, ICodableText value)
        {
            if (value == null)
            {
                element.SetAttribute("nullFlavor", CdaNullFlavor.NI.ToString());
                return;
            }
            if (value.NullFlavour.HasValue)
            {
                element.SetAttribute("nullFlavor", value.NullFlavour.Value.GetAttributeValue<NameAttribute, string>(a => a.Code));
            }
            SetCodeAttributes(element, value);
            if (!string.IsNullOrWhiteSpace(value.OriginalText))
            {
                Text(element, "originalText", value.OriginalText);
            }
            if (value.Translations != null)
            {
                foreach (ICodableTranslation translation in value.Translations.Where(t => t != null))
                {
                    SetCodeAttributes(Element(element, "translation"), translation);
                }
            }
        }

        private static void SetCodeAttributes(XmlElement element, ICodableTranslation value)
        {
            SetIfPresent(element, "code", value.Code);
            SetIfPresent(element, "codeSystem", value.CodeSystemCode);
            SetIfPresent(element, "codeSystemName", value.CodeSystemName);
            SetIfPresent(element, "codeSystemVersion", value.CodeSystemVersion);
            SetIfPresent(element, "displayName", value.DisplayName);
        }

        private static void SetIfPresent(XmlElement element, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                element.SetAttribute(name, value.Trim());
            }
        }

        private static string DisplayText(ICodableText value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return new[] { value.DisplayName, value.OriginalText, value.Code }.FirstOrDefault(t => !string.IsNullOrWhiteSpace(t))
                ?? (value.NullFlavour.HasValue ? value.NullFlavour.Value.GetAttributeValue<NameAttribute, string>(a => a.Name) : string.Empty);
        }

        private static string DisplayTime(ISO8601DateTime value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            string format = value.PrecisionIndex <= ISO8601DateTime.Precision.Day ? "d MMM yyyy" : "d MMM yyyy HH:mm";
            return value.DateTime.ToString(format, CultureInfo.InvariantCulture);
        }

        private static IEnumerable<string> Present(IEnumerable<string> values)
        {
            return values == null ? Enumerable.Empty<string>() : values.Where(v => !string.IsNullOrWhiteSpace(v)).Select(v => v.Trim());
        }

        private void NewId(XmlElement parent)
        {
            Element(parent, "id").SetAttribute("root", Guid.NewGuid().ToString());
        }

        private void Time(XmlElement parent, string name, ISO8601DateTime value)
        {
            Element(parent, name).SetAttribute("value", value.ToString());
        }

        private XmlElement Text(XmlElement parent, string name, string text)
        {
            XmlElement element = Element(parent, name);
            element.InnerText = text ?? string.Empty;
            return element;
        }

        private XmlElement Element(XmlElement parent, string name)
        {
            return (XmlElement)parent.AppendChild(Document.CreateElement(name, Hl7Namespace));
        }

        private XmlElement ExtensionElement(XmlElement parent, string name)
        {
            return (XmlElement)parent.AppendChild(Document.CreateElement("ext", name, ExtensionNamespace));
        }

        private void ExtensionText(XmlElement parent, string name, string text)
        {
            ExtensionElement(parent, name).InnerText = text;
        }

        /// <summary>
        /// The code, coding system and title of a document type.
        /// </summary>
        internal class DocumentType
        {
            internal DocumentType(string code, CodingSystem codingSystem, string displayName)
            {
                Code = code;
                CodingSystem = codingSystem;
                DisplayName = displayName;
            }

            internal string Code { get; private set; }

            internal CodingSystem CodingSystem { get; private set; }

            internal string DisplayName { get; private set; }
        }
    }
}
