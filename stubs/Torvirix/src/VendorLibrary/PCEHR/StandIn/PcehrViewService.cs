// Stand-in for the Torvirix vendor library (PCEHR): the getView service of the PCEHR stand-in.
// Every view is worked out from the current documents in the store and their CDA documents: the
// pathology and diagnostic imaging report views list the reports of the period asked for, the
// health record overview lists the new and recent documents, the links to the other views and the
// latest shared health summary, and the prescription and dispense view is a CDA document (in a
// signed package) that lists the prescription and dispense records of the period.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.HI;
using Torvirix.VendorLibrary.PCEHR.GetView;
using Torvirix.VendorLibrary.SM.SMD;
using Di = Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView;
using Hro = Torvirix.VendorLibrary.PCEHR.HealthRecordOverview;
using Path = Torvirix.VendorLibrary.PCEHR.PathologyReportView;

namespace Torvirix.VendorLibrary.PCEHR.StandIn
{
    /// <summary>
    /// The PCEHR stand-in's views.
    /// </summary>
    internal static class PcehrViewService
    {
        private const string PathologyCode = "100.32001";

        private const string ImagingCode = "100.16957";

        private const string SharedHealthSummaryCode = "60591-5";

        private static readonly string[] PrescriptionAndDispenseCodes = { "100.16764", "100.16765" };

        private const string ReportStatusCode = "308552006";

        /// <summary>
        /// The view asked for of the record of the header's IHI, which the header's organisation
        /// must have access to.
        /// </summary>
        internal static getViewResponse GetView(CommonPcehrHeader header, getView request, X509Certificate2 signingCertificate)
        {
            string ihi = PcehrRules.CheckHeader(header, true);
            string organisation = PcehrRules.Organisation(header);
            DateTime now = DateTime.UtcNow;
            return PcehrStore.Use(true, store =>
            {
                StoredRecord record = PcehrRules.RequireRecord(store, ihi);
                StoredAccess access = PcehrRules.RequireAccess(record, organisation, now);
                List<StoredDocument> current = store.Documents.Where(d => d.Ihi == ihi && d.Status == DocumentStatus.Approved).OrderByDescending(d => d.CreationTime).ToList();
                RegisteredPerson person = PcehrRules.Person(ihi);

                getViewResponseView view;
                Path.pathologyReportView pathology = request.view as Path.pathologyReportView;
                Di.diagnosticImagingReportView imaging = request.view as Di.diagnosticImagingReportView;
                Hro.healthRecordOverview overview = request.view as Hro.healthRecordOverview;
                prescriptionAndDispenseView dispense = request.view as prescriptionAndDispenseView;
                if (pathology != null)
                {
                    view = Xml("PathologyReportView", pathology.versionNumber, PathologyView(store, person, Select(current, PathologyCode, pathology.fromDate, pathology.toDate)));
                }
                else if (imaging != null)
                {
                    view = Xml("DiagnosticImagingReportView", imaging.versionNumber, ImagingView(store, person, Select(current, ImagingCode, imaging.fromDate, imaging.toDate)));
                }
                else if (overview != null)
                {
                    view = Xml("HealthRecordOverview", overview.versionNumber, Overview(store, person, current, access, overview.clinicalSynopsisLength, now));
                    access.LastOverview = now;
                }
                else if (dispense != null)
                {
                    List<StoredDocument> records = current.Where(d => PrescriptionAndDispenseCodes.Contains(d.ClassCode) && InPeriod(d, dispense.fromDate, dispense.toDate)).ToList();
                    view = new getViewResponseView
                    {
                        templateID = "PCEHR_PrescriptionAndDispenseView_" + (dispense.versionNumber ?? "1.0"),
                        data = DispensePackage(store, person, records, dispense.fromDate, dispense.toDate, header, signingCertificate, now)
                    };
                }
                else
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_5104, "The view " + (request.view == null ? "(none)" : request.view.GetType().Name) + " is not one the PCEHR provides.");
                }

                return new getViewResponse
                {
                    responseStatus = new responseStatusType { code = PcehrRecordService.Success, description = "View returned." },
                    view = view
                };
            });
        }

        private static getViewResponseView Xml(string name, string version, object view)
        {
            return new getViewResponseView
            {
                templateID = "PCEHR_" + name + "_" + (version ?? "1.0"),
                data = Encoding.UTF8.GetBytes(PcehrSoapCall.ToElement(view).OuterXml)
            };
        }

        private static List<StoredDocument> Select(List<StoredDocument> current, string classCode, DateTime from, DateTime to)
        {
            return current.Where(d => d.ClassCode == classCode && InPeriod(d, from, to)).ToList();
        }

        private static bool InPeriod(StoredDocument document, DateTime from, DateTime to)
        {
            DateTime time = (document.ServiceStartTime ?? document.CreationTime).ToLocalTime();
            return time >= from.Date && time < to.Date.AddDays(1);
        }

        private static Path.pathologyReportViewResponse PathologyView(PcehrStore store, RegisteredPerson person, List<StoredDocument> documents)
        {
            return new Path.pathologyReportViewResponse
            {
                viewMetadata = new Path.pathologyReportViewResponseViewMetadata
                {
                    individualProfile = new Path.pathologyReportViewResponseViewMetadataIndividualProfile
                    {
                        ihiNumber = person == null ? null : person.Ihi,
                        individual = person == null ? null : new Path.individualTypeSupp
                        {
                            name = new Path.nameTypeSupp { familyName = person.FamilyName, givenName = new[] { person.GivenName }, usage = Path.nameTypeSuppUsage.Legal, usageSpecified = true },
                            sex = (Path.sex)Enum.Parse(typeof(Path.sex), person.Sex),
                            dateOfBirth = person.DateOfBirth
                        },
                        veteranAndADFStatus = person == null || person.DvaFileNumber == null ? null : "1"
                    }
                },
                pathologyReport = documents.Select(d =>
                {
                    CdaDocumentReader cda = CdaDocumentReader.FromPackage(store.ReadContent(d));
                    return new Path.pathologyReportViewResponsePathologyReport
                    {
                        dateAvailableToConsumer = XmlTime(d.Uploaded),
                        reportInformation = new Path.pathologyReportInformationDT
                        {
                            CDAeffectiveTime = XmlTime(cda.EffectiveTime ?? d.CreationTime),
                            dateTimeReportAuthored = XmlTime(cda.AuthorTime ?? cda.EffectiveTime ?? d.CreationTime),
                            dateTimeAuthorisation = XmlTime(cda.AuthorisationTime ?? cda.EffectiveTime ?? d.CreationTime),
                            pathologistLocalReportId = cda.Value("/hl7:ClinicalDocument/hl7:inFulfillmentOf/hl7:order/hl7:id/@extension") ?? d.UniqueId,
                            reportName = d.Title,
                            reportStatus = PathCoded(ReportStatus(cda, d)),
                            documentID = d.UniqueId,
                            documentLink = PcehrDocumentService.RepositoryUniqueId + "/" + d.UniqueId
                        },
                        clinicalDocumentAuthor = PathProvider(cda, "/hl7:ClinicalDocument/hl7:author/hl7:assignedAuthor", d),
                        reportingPathologistInformation = PathProvider(cda, "/hl7:ClinicalDocument/hl7:legalAuthenticator/hl7:assignedEntity", d),
                        testRequesterInformation = new Path.requesterInformationDT
                        {
                            testRequestId = cda.Value("/hl7:ClinicalDocument/hl7:inFulfillmentOf/hl7:order/hl7:id/@extension"),
                            providerName = PathName(cda, Requester),
                            providerIdentifier = cda.Value(Requester + "/ancestor::hl7:participant[1]//*[starts-with(@root,'1.2.36.1.2001.1003.0.800361')]/@root"),
                            providerOrganisationName = cda.Value(Requester + "/ancestor::hl7:participant[1]//hl7:name[not(hl7:family)]")
                        },
                        pathologyTestResult = Results(cda, d).Select(r => new Path.pathologyReportViewResponsePathologyReportPathologyTestResult
                        {
                            specimenCollectionDate = r.Time,
                            testResultName = PathCoded(r.Name),
                            pathologyDiscipline = PathCoded(r.Discipline),
                            overallTestResultStatus = PathCoded(r.Status)
                        }).ToArray()
                    };
                }).ToArray()
            };
        }

        private static Di.diagnosticImagingReportViewResponse ImagingView(PcehrStore store, RegisteredPerson person, List<StoredDocument> documents)
        {
            return new Di.diagnosticImagingReportViewResponse
            {
                viewMetadata = new Di.diagnosticImagingReportViewResponseViewMetadata
                {
                    individualProfile = new Di.diagnosticImagingReportViewResponseViewMetadataIndividualProfile
                    {
                        ihiNumber = person == null ? null : person.Ihi,
                        individual = person == null ? null : new Di.individualTypeSupp
                        {
                            name = new Di.nameTypeSupp { familyName = person.FamilyName, givenName = new[] { person.GivenName }, usage = Di.nameTypeSuppUsage.Legal, usageSpecified = true },
                            sex = (Di.sex)Enum.Parse(typeof(Di.sex), person.Sex),
                            dateOfBirth = person.DateOfBirth
                        },
                        veteranAndADFStatus = person == null || person.DvaFileNumber == null ? null : "1"
                    }
                },
                diagnosticImagingReport = documents.Select(d =>
                {
                    CdaDocumentReader cda = CdaDocumentReader.FromPackage(store.ReadContent(d));
                    return new Di.diagnosticImagingReportViewResponseDiagnosticImagingReport
                    {
                        dateAvailableToConsumer = XmlTime(d.Uploaded),
                        reportInformation = new Di.diagnosticReportInformationDT
                        {
                            CDAeffectiveTime = XmlTime(cda.EffectiveTime ?? d.CreationTime),
                            dateTimeReportAuthored = XmlTime(cda.AuthorTime ?? cda.EffectiveTime ?? d.CreationTime),
                            dateTimeAuthorisation = XmlTime(cda.AuthorisationTime ?? cda.EffectiveTime ?? d.CreationTime),
                            accessionNumber = cda.Value("/hl7:ClinicalDocument/hl7:inFulfillmentOf/hl7:order/hl7:id/@extension"),
                            reportDescription = d.Title,
                            reportStatus = DiCoded(ReportStatus(cda, d)),
                            documentId = d.UniqueId,
                            documentLink = PcehrDocumentService.RepositoryUniqueId + "/" + d.UniqueId
                        },
                        clinicalDocumentAuthor = DiProvider(cda, "/hl7:ClinicalDocument/hl7:author/hl7:assignedAuthor", d),
                        imagingRequesterInformation = new Di.requesterInformationDT
                        {
                            imagingRequestId = cda.Value("/hl7:ClinicalDocument/hl7:inFulfillmentOf/hl7:order/hl7:id/@extension"),
                            providerName = DiName(cda, Requester),
                            providerIdentifier = cda.Value(Requester + "/ancestor::hl7:participant[1]//*[starts-with(@root,'1.2.36.1.2001.1003.0.800361')]/@root"),
                            providerOrganisationName = cda.Value(Requester + "/ancestor::hl7:participant[1]//hl7:name[not(hl7:family)]")
                        },
                        imagingExaminationResult = Results(cda, d).Select(r => new Di.diagnosticImagingReportViewResponseDiagnosticImagingReportImagingExaminationResult
                        {
                            imagingServiceDateTime = r.Time,
                            examinationResultName = DiCoded(r.Name),
                            modality = DiCoded(r.Discipline),
                            overallTestResultStatus = DiCoded(r.Status)
                        }).ToArray()
                    };
                }).ToArray()
            };
        }

        private static Hro.healthRecordOverviewResponse Overview(PcehrStore store, RegisteredPerson person, List<StoredDocument> current, StoredAccess access, int synopsisLength, DateTime now)
        {
            DateTime newSince = access.LastOverview ?? now.AddDays(-30);
            Hro.documentDT[] newDocuments = current.Where(d => d.Uploaded > newSince).Select(d => OverviewDocument(store, d, synopsisLength)).ToArray();
            Hro.documentDT[] recentDocuments = current.Where(d => d.CreationTime > now.AddMonths(-12)).Select(d => OverviewDocument(store, d, synopsisLength)).ToArray();
            StoredDocument summary = current.FirstOrDefault(d => d.ClassCode == SharedHealthSummaryCode);

            return new Hro.healthRecordOverviewResponse
            {
                viewMetadata = new Hro.healthRecordOverviewResponseViewMetadata
                {
                    individualProfile = new Hro.healthRecordOverviewResponseViewMetadataIndividualProfile
                    {
                        ihiNumber = person == null ? null : person.Ihi,
                        individual = person == null ? null : new Hro.individualTypeSupp
                        {
                            name = new Hro.nameTypeSupp { familyName = person.FamilyName, givenName = new[] { person.GivenName }, usage = Hro.nameTypeSuppUsage.Legal, usageSpecified = true },
                            sex = (Hro.sex)Enum.Parse(typeof(Hro.sex), person.Sex),
                            dateOfBirth = person.DateOfBirth
                        },
                        veteranAndADFStatus = person == null || person.DvaFileNumber == null ? null : "1"
                    }
                },
                newDocuments = new Hro.healthRecordOverviewResponseNewDocuments { document = newDocuments, informationAvailable = newDocuments.Length > 0 },
                recentDocuments = new Hro.healthRecordOverviewResponseRecentDocuments { document = recentDocuments, informationAvailable = recentDocuments.Length > 0 },
                otherLinks = new[]
                {
                    Link("Documents", "All documents", Hro.healthRecordOverviewResponseLinkLinkType.DocumentList, current.Count > 0),
                    Link("Pathology", "Pathology reports", Hro.healthRecordOverviewResponseLinkLinkType.PathologyReportView, current.Any(d => d.ClassCode == PathologyCode)),
                    Link("DiagnosticImaging", "Diagnostic imaging reports", Hro.healthRecordOverviewResponseLinkLinkType.DiagnosticImagingReportView, current.Any(d => d.ClassCode == ImagingCode))
                },
                sharedHealthSummary = new Hro.healthRecordOverviewResponseSharedHealthSummary
                {
                    informationAvailable = summary != null,
                    sharedHealthSummaryAtomicData = summary == null ? null : SummaryData(CdaDocumentReader.FromPackage(store.ReadContent(summary)), summary)
                }
            };
        }

        private static Hro.healthRecordOverviewResponseLink Link(string name, string title, Hro.healthRecordOverviewResponseLinkLinkType type, bool available)
        {
            return new Hro.healthRecordOverviewResponseLink { linkName = name, linkTitle = title, linkTarget = type.ToString(), linkType = type, informationAvailable = available };
        }

        private static Hro.documentDT OverviewDocument(PcehrStore store, StoredDocument document, int synopsisLength)
        {
            CdaDocumentReader cda = CdaDocumentReader.FromPackage(store.ReadContent(document));
            string narrative = cda.NarrativeText;
            return new Hro.documentDT
            {
                effectiveDateTime = XmlTime(cda.EffectiveTime ?? document.CreationTime),
                documentLink = PcehrDocumentService.RepositoryUniqueId + "/" + document.UniqueId,
                documentTypeName = document.ClassCodeName,
                documentTypeCode = new Hro.CodedType { code = document.ClassCode, displayName = document.ClassCodeName, codeSystemName = PcehrCodes.ClassCodeScheme },
                documentAuthorPersonName = new Hro.nameTypeDT { familyName = cda.AuthorFamilyName, givenName = cda.AuthorGivenNames, nameTitle = cda.AuthorTitles },
                documentAuthorPersonIdentifier = document.AuthorPersonId,
                documentAuthorRole = cda.AuthorRole,
                documentAuthorOrganisationName = document.AuthorInstitution,
                documentAuthorOrganisationIdentifier = document.AuthorInstitutionId,
                clinicalSynopsis = synopsisLength <= 0 ? null : narrative.Length > synopsisLength ? narrative.Substring(0, synopsisLength) : narrative
            };
        }

        private static Hro.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicData SummaryData(CdaDocumentReader cda, StoredDocument document)
        {
            return new Hro.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicData
            {
                documentDate = XmlTime(cda.EffectiveTime ?? document.CreationTime),
                cdaDocumentTitle = document.Title,
                shsAuthorName = new Hro.nameTypeDT { familyName = cda.AuthorFamilyName, givenName = cda.AuthorGivenNames, nameTitle = cda.AuthorTitles },
                shsAuthorId = cda.AuthorHpii,
                shsAuthorDesignation = cda.AuthorRole == null ? null : new Hro.CodedType { displayName = cda.AuthorRole, code = cda.Value("/hl7:ClinicalDocument/hl7:author/hl7:assignedAuthor/hl7:code/@code") },
                shsAuthorOrgName = cda.AuthorOrganisationName,
                shsAuthorOrgId = cda.AuthorHpio
            };
        }

        private const string Requester = "/hl7:ClinicalDocument/hl7:participant[@typeCode='REF']//hl7:assignedPerson/hl7:name";

        /// <summary>The status of a report: the report status observation of its CDA document, else final or, for a new version, corrected.</summary>
        private static string[] ReportStatus(CdaDocumentReader cda, StoredDocument document)
        {
            string code = cda.Value("//hl7:observation[hl7:code/@code='" + ReportStatusCode + "']/hl7:value/@code");
            if (code != null)
            {
                return new[] { code, cda.Value("//hl7:observation[hl7:code/@code='" + ReportStatusCode + "']/hl7:value/@displayName"), cda.Value("//hl7:observation[hl7:code/@code='" + ReportStatusCode + "']/hl7:value/@codeSystem") };
            }
            return document.Replaces == null ? new[] { "F", "Final", null } : new[] { "C", "Corrected", null };
        }

        /// <summary>
        /// The results of a report's CDA document: each observation entry of the body (else each
        /// coded section), with its time (else the service start) and its status and discipline
        /// observations.
        /// </summary>
        private static List<ReportResult> Results(CdaDocumentReader cda, StoredDocument document)
        {
            List<ReportResult> results = new List<ReportResult>();
            string fallbackTime = XmlTime(document.ServiceStartTime ?? document.CreationTime);
            foreach (XmlNode observation in cda.Nodes("//hl7:structuredBody//hl7:entry/hl7:observation[hl7:code[@code!='" + ReportStatusCode + "']]"))
            {
                results.Add(new ReportResult
                {
                    Name = Coded(cda, observation, "hl7:code"),
                    Time = XmlTime(XdsMetadataHelper.ParseTime(cda.Value(".//hl7:effectiveTime/@value|.//hl7:effectiveTime/hl7:low/@value", observation))) ?? fallbackTime,
                    Status = Coded(cda, observation, ".//hl7:observation[hl7:code/@code='" + ReportStatusCode + "']/hl7:value"),
                    Discipline = Coded(cda, observation, ".//hl7:observation[hl7:code/@code='310074003' or hl7:code/@code='310070009']/hl7:value")
                });
            }
            if (results.Count == 0)
            {
                foreach (XmlNode section in cda.Nodes("//hl7:structuredBody//hl7:section[hl7:code]"))
                {
                    string[] name = Coded(cda, section, "hl7:code");
                    name[1] = name[1] ?? cda.Value("hl7:title", section);
                    results.Add(new ReportResult { Name = name, Time = fallbackTime });
                }
            }
            return results;
        }

        private static string[] Coded(CdaDocumentReader cda, XmlNode context, string xpath)
        {
            XmlNode node = context.SelectSingleNode(xpath, Namespaces(cda));
            if (node == null || node.Attributes == null)
            {
                return null;
            }
            Func<string, string> attribute = n => node.Attributes[n] == null ? null : node.Attributes[n].Value;
            string originalText = cda.Value("hl7:originalText", node);
            return new[] { attribute("code"), attribute("displayName") ?? originalText, attribute("codeSystem"), attribute("codeSystemName"), originalText };
        }

        private static XmlNamespaceManager Namespaces(CdaDocumentReader cda)
        {
            XmlNamespaceManager namespaces = new XmlNamespaceManager(cda.Document.NameTable);
            namespaces.AddNamespace("hl7", "urn:hl7-org:v3");
            return namespaces;
        }

        private static Path.CodedType PathCoded(string[] value)
        {
            return value == null ? null : new Path.CodedType { code = value[0], displayName = value[1], codeSystem = value.Length > 2 ? value[2] : null, codeSystemName = value.Length > 3 ? value[3] : null, originalText = value.Length > 4 ? value[4] : null };
        }

        private static Di.CodedType DiCoded(string[] value)
        {
            return value == null ? null : new Di.CodedType { code = value[0], displayName = value[1], codeSystem = value.Length > 2 ? value[2] : null, codeSystemName = value.Length > 3 ? value[3] : null, originalText = value.Length > 4 ? value[4] : null };
        }

        private static Path.nameTypeDT PathName(CdaDocumentReader cda, string name)
        {
            return cda.Value(name) == null ? null : new Path.nameTypeDT { familyName = cda.Value(name + "/hl7:family"), givenName = cda.Texts(name + "/hl7:given"), nameTitle = cda.Texts(name + "/hl7:prefix"), nameSuffix = cda.Texts(name + "/hl7:suffix") };
        }

        private static Di.nameTypeDT DiName(CdaDocumentReader cda, string name)
        {
            return cda.Value(name) == null ? null : new Di.nameTypeDT { familyName = cda.Value(name + "/hl7:family"), givenName = cda.Texts(name + "/hl7:given"), nameTitle = cda.Texts(name + "/hl7:prefix"), nameSuffix = cda.Texts(name + "/hl7:suffix") };
        }

        private static Path.providerInformationDT PathProvider(CdaDocumentReader cda, string entity, StoredDocument document)
        {
            return cda.Value(entity) == null ? null : new Path.providerInformationDT
            {
                healthcareProviderName = PathName(cda, entity + "/hl7:assignedPerson/hl7:name"),
                healthcareProviderIdentifier = Hpii(cda, entity),
                healthcareProviderRole = cda.Value(entity + "/hl7:code/@displayName"),
                healthcareProviderOrganisationName = document.AuthorInstitution,
                healthcareProviderOrganisationIdentifier = document.AuthorInstitutionId
            };
        }

        private static Di.providerInformationDT DiProvider(CdaDocumentReader cda, string entity, StoredDocument document)
        {
            return cda.Value(entity) == null ? null : new Di.providerInformationDT
            {
                healthcareProviderName = DiName(cda, entity + "/hl7:assignedPerson/hl7:name"),
                healthcareProviderIdentifier = Hpii(cda, entity),
                healthcareProviderRole = cda.Value(entity + "/hl7:code/@displayName"),
                healthcareProviderOrganisationName = document.AuthorInstitution,
                healthcareProviderOrganisationIdentifier = document.AuthorInstitutionId
            };
        }

        private static string Hpii(CdaDocumentReader cda, string entity)
        {
            string root = cda.Value(entity + "//*[starts-with(@root,'1.2.36.1.2001.1003.0.800361')]/@root");
            return root == null ? null : root.Substring("1.2.36.1.2001.1003.0.".Length);
        }

        /// <summary>An XML date-time with offset, as the views carry times.</summary>
        private static string XmlTime(DateTime? value)
        {
            return value.HasValue ? new DateTimeOffset(value.Value.ToUniversalTime()).ToLocalTime().ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// The signed package (IHE XDM zip) of the prescription and dispense view: a CDA document
        /// about the individual that lists each prescription and dispense record of the period,
        /// signed (CDA_SIGN.XML) with the client's signing certificate when it has its private key.
        /// </summary>
        private static byte[] DispensePackage(PcehrStore store, RegisteredPerson person, List<StoredDocument> records, DateTime from, DateTime to, CommonPcehrHeader header, X509Certificate2 signingCertificate, DateTime now)
        {
            const string V3 = "urn:hl7-org:v3";
            XmlDocument cda = new XmlDocument();
            XmlElement root = (XmlElement)cda.AppendChild(cda.CreateElement("ClinicalDocument", V3));
            Func<XmlElement, string, XmlElement> add = (parent, name) => (XmlElement)parent.AppendChild(cda.CreateElement(name, V3));
            Action<XmlElement, string, string> set = (element, name, value) => element.SetAttribute(name, value);
            set(add(root, "typeId"), "root", "2.16.840.1.113883.1.3");
            set(add(root, "id"), "root", Guid.NewGuid().ToString());
            XmlElement code = add(root, "code");
            set(code, "code", "100.16765.1");
            set(code, "displayName", "Prescription and Dispense View");
            add(root, "title").InnerText = "Prescription and Dispense View";
            set(add(root, "effectiveTime"), "value", XdsMetadataHelper.ToRegistryTime(now) + "+0000");
            XmlElement patient = add(add(add(root, "recordTarget"), "patientRole"), "patient");
            XmlElement identifier = (XmlElement)patient.AppendChild(cda.CreateElement("ext", "asEntityIdentifier", "http://ns.electronichealth.net.au/Ci.Cda.Extensions/3.0"));
            identifier.SetAttribute("classCode", "IDENT");
            XmlElement id = (XmlElement)identifier.AppendChild(cda.CreateElement("ext", "id", "http://ns.electronichealth.net.au/Ci.Cda.Extensions/3.0"));
            id.SetAttribute("root", "1.2.36.1.2001.1003.0." + (person == null ? string.Empty : person.Ihi));
            if (person != null)
            {
                XmlElement name = add(patient, "name");
                add(name, "given").InnerText = person.GivenName;
                add(name, "family").InnerText = person.FamilyName;
                set(add(patient, "administrativeGenderCode"), "code", person.Sex);
                set(add(patient, "birthTime"), "value", person.DateOfBirth.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            }
            XmlElement author = add(add(root, "author"), "assignedAuthor");
            set(add(author, "id"), "root", "1.2.36.1.2001.1003.0." + PcehrRules.Organisation(header));
            // The body here is one section whose text is a plain list, one line per record, built
            // only from the stored document metadata. The PCEHR's own prescription and dispense
            // view carries each prescription and dispense item as structured CDA entries, which
            // this stub does not produce.
            XmlElement section = add(add(add(add(root, "component"), "structuredBody"), "component"), "section");
            add(section, "title").InnerText = "Prescription and dispense records from " + from.ToString("d MMM yyyy", CultureInfo.InvariantCulture) + " to " + to.ToString("d MMM yyyy", CultureInfo.InvariantCulture);
            XmlElement list = add(add(section, "text"), "list");
            foreach (StoredDocument record in records)
            {
                add(list, "item").InnerText = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd} {1} - {2} ({3}), document {4}",
                    (record.ServiceStartTime ?? record.CreationTime).ToLocalTime(), record.ClassCodeName, record.Title, record.AuthorInstitution, record.UniqueId);
            }

            byte[] rootBytes = Encoding.UTF8.GetBytes(cda.OuterXml);
            using (MemoryStream zipped = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(zipped, ZipArchiveMode.Create, true))
                {
                    Write(zip, "IHE_XDM/SUBSET01/CDA_ROOT.XML", rootBytes);
                    // This stub adds CDA_SIGN.XML only when the caller's certificate with its
                    // private key is passed in, and it signs with that certificate. A view package
                    // from the PCEHR itself is signed by the system, so a package from this stub
                    // may carry no signature file at all.
                    if (signingCertificate != null && signingCertificate.HasPrivateKey)
                    {
                        Write(zip, "IHE_XDM/SUBSET01/CDA_SIGN.XML", Encoding.UTF8.GetBytes(Manifest(rootBytes, now).XspSign(signingCertificate).OuterXml));
                    }
                }
                return zipped.ToArray();
            }
        }

        private static XmlDocument Manifest(byte[] rootBytes, DateTime now)
        {
            const string Signature = "http://ns.electronichealth.net.au/cdaPackage/xsd/eSignature/2012";
            const string Dsig = "http://www.w3.org/2000/09/xmldsig#";
            XmlDocument manifest = new XmlDocument();
            XmlElement signature = (XmlElement)manifest.AppendChild(manifest.CreateElement("eSignature", Signature));
            XmlElement reference = (XmlElement)signature.AppendChild(manifest.CreateElement("Manifest", Dsig)).AppendChild(manifest.CreateElement("Reference", Dsig));
            reference.SetAttribute("URI", "CDA_ROOT.XML");
            ((XmlElement)reference.AppendChild(manifest.CreateElement("DigestMethod", Dsig))).SetAttribute("Algorithm", "http://www.w3.org/2001/04/xmlenc#sha256");
            using (SHA256 sha256 = SHA256.Create())
            {
                reference.AppendChild(manifest.CreateElement("DigestValue", Dsig)).InnerText = Convert.ToBase64String(sha256.ComputeHash(rootBytes));
            }
            signature.AppendChild(manifest.CreateElement("signingTime", Signature)).InnerText = now.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            return manifest;
        }

        private static void Write(ZipArchive zip, string name, byte[] content)
        {
            using (Stream stream = zip.CreateEntry(name).Open())
            {
                stream.Write(content, 0, content.Length);
            }
        }

        /// <summary>A result of a report: its name, time, status and discipline (or modality).</summary>
        private class ReportResult
        {
            internal string[] Name { get; set; }

            internal string Time { get; set; }

            internal string[] Status { get; set; }

            internal string[] Discipline { get; set; }
        }
    }
}
