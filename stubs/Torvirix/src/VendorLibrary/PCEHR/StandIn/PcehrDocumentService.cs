// Stand-in for the Torvirix vendor library (PCEHR): the document services of the PCEHR stand-in:
// upload (new document or new version of a document set), removal, the registry query that lists
// documents, retrieval and the change history. Every answer is worked out from the request and
// the store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Torvirix.VendorLibrary.PCEHR.DocumentRepository;
using Torvirix.VendorLibrary.PCEHR.GetChangeHistoryView;
using Torvirix.VendorLibrary.PCEHR.ListDocuments;
using Torvirix.VendorLibrary.PCEHR.RemoveDocument;

namespace Torvirix.VendorLibrary.PCEHR.StandIn
{
    /// <summary>
    /// The PCEHR stand-in's document services.
    /// </summary>
    internal static class PcehrDocumentService
    {
        /// <summary>The unique id of the stand-in's document repository.</summary>
        internal const string RepositoryUniqueId = "1.2.36.1.2001.1007.10.1";

        /// <summary>The registry status of a successful answer.</summary>
        internal const string SuccessStatus = "urn:oasis:names:tc:ebxml-regrep:ResponseStatusType:Success";

        /// <summary>The registry status of a failed answer.</summary>
        internal const string FailureStatus = "urn:oasis:names:tc:ebxml-regrep:ResponseStatusType:Failure";

        private const string ErrorSeverity = "urn:oasis:names:tc:ebxml-regrep:ErrorSeverityType:Error";

        private const string DuplicateDocument = "Registry.0909: Duplicate document id.";

        /// <summary>
        /// Removes a current document that the header's organisation uploaded from the record of
        /// the header's IHI.
        /// </summary>
        internal static removeDocumentResponse Remove(CommonPcehrHeader header, removeDocument request)
        {
            string ihi = PcehrRules.CheckHeader(header, true);
            string organisation = PcehrRules.Organisation(header);
            return PcehrStore.Use(true, store =>
            {
                PcehrRules.RequireRecord(store, ihi);
                StoredDocument document = store.Documents.FirstOrDefault(d => d.Ihi == ihi && d.UniqueId == request.documentID);
                if (document == null)
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0008, "The document " + request.documentID + " is not on the PCEHR of " + ihi + ".");
                }
                if (document.Status != DocumentStatus.Approved)
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0009, "The document " + request.documentID + " is " + document.Status.ToString().ToLowerInvariant() + ", not current.");
                }
                if (document.UploadingOrganisation != organisation)
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0010, "The document " + request.documentID + " was uploaded by another organisation.");
                }

                document.Status = DocumentStatus.Deleted;
                document.Removed = DateTime.UtcNow;
                document.RemovalReason = request.reasonForRemoval.ToString();
                return new removeDocumentResponse
                {
                    responseStatus = new responseStatusType
                    {
                        code = PcehrRecordService.Success,
                        description = "The document was removed (" + request.reasonForRemoval + ")."
                    }
                };
            });
        }

        /// <summary>
        /// Stores the uploaded documents on the record of the header's IHI. A document whose
        /// entry replaces another (RPLC association), or whose CDA document is a new version of a
        /// current document's set, replaces that document, which becomes deprecated.
        /// </summary>
        internal static RegistryResponseType Upload(CommonPcehrHeader header, ProvideAndRegisterDocumentSetRequestType request)
        {
            string ihi = PcehrRules.CheckHeader(header, true);
            string organisation = PcehrRules.Organisation(header);
            try
            {
                RegistryObjectListType objects = request.SubmitObjectsRequest == null ? null : request.SubmitObjectsRequest.RegistryObjectList;
                ExtrinsicObjectType[] entries = objects == null || objects.ExtrinsicObject == null ? new ExtrinsicObjectType[0] : objects.ExtrinsicObject;
                AssociationType1[] associations = objects == null || objects.Association == null ? new AssociationType1[0] : objects.Association;
                if (request.Document == null || request.Document.Length == 0)
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_3001, "The upload holds no document.");
                }

                return PcehrStore.Use(true, store =>
                {
                    PcehrRules.RequireRecord(store, ihi);
                    List<StoredDocument> added = new List<StoredDocument>();
                    foreach (ProvideAndRegisterDocumentSetRequestTypeDocument part in request.Document)
                    {
                        ExtrinsicObjectType entry = entries.FirstOrDefault(e => e.id == part.id);
                        if (entry == null || part.Value == null)
                        {
                            throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_3001, "The document " + part.id + " has no registry entry or no content.");
                        }
                        CdaDocumentReader cda = CdaDocumentReader.FromPackage(part.Value);
                        if (cda.PatientIhi != ihi)
                        {
                            throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_3002, "The document is about " + (cda.PatientIhi ?? "no IHI") + ", not " + ihi + ".");
                        }
                        string uniqueId = XdsMetadataHelper.GetExternalIdentifier(entry, XdsMetadataHelper.UniqueIdScheme) ?? cda.UniqueId;
                        if (uniqueId == null)
                        {
                            throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_3001, "The document has no id.");
                        }
                        if (store.Documents.Any(d => d.UniqueId == uniqueId) || added.Any(d => d.UniqueId == uniqueId))
                        {
                            return Failure(DuplicateDocument + " " + uniqueId, "XDSDuplicateUniqueIdInRegistry");
                        }

                        StoredDocument document = new StoredDocument
                        {
                            EntryUuid = "urn:uuid:" + Guid.NewGuid(),
                            UniqueId = uniqueId,
                            Ihi = ihi,
                            Status = DocumentStatus.Approved,
                            SetId = cda.SetId,
                            Version = cda.Version,
                            ClassCode = cda.TypeCode,
                            ClassCodeName = cda.TypeName ?? cda.Title,
                            Title = cda.Title,
                            CreationTime = cda.EffectiveTime ?? DateTime.UtcNow,
                            ServiceStartTime = cda.ServiceStartTime,
                            ServiceStopTime = cda.ServiceStopTime,
                            AuthorPerson = cda.AuthorName,
                            AuthorPersonId = cda.AuthorHpii,
                            AuthorInstitution = cda.AuthorOrganisationName,
                            AuthorInstitutionId = cda.AuthorHpio,
                            UploadingOrganisation = organisation,
                            Uploaded = DateTime.UtcNow,
                            Size = part.Value.Length
                        };
                        XdsEntries.ReadEntry(entry, document);
                        using (SHA1 sha1 = SHA1.Create())
                        {
                            document.Hash = BitConverter.ToString(sha1.ComputeHash(part.Value)).Replace("-", string.Empty).ToLowerInvariant();
                        }

                        AssociationType1 replacement = associations.FirstOrDefault(a => a.associationType == XdsMetadataHelper.ReplaceAssociationType && a.sourceObject == entry.id);
                        StoredDocument replaced = replacement != null
                            ? store.Documents.FirstOrDefault(d => d.EntryUuid == replacement.targetObject || d.UniqueId == replacement.targetObject)
                            : store.Documents.FirstOrDefault(d => d.Ihi == ihi && d.SetId != null && d.SetId == document.SetId && d.Status == DocumentStatus.Approved);
                        if (replacement != null && replaced == null)
                        {
                            throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0008, "The document to replace, " + replacement.targetObject + ", does not exist.");
                        }
                        if (replaced != null)
                        {
                            if (replaced.Ihi != ihi || replaced.Status != DocumentStatus.Approved)
                            {
                                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0009, "The document to replace, " + replaced.UniqueId + ", is not a current document of this PCEHR.");
                            }
                            if (replaced.SetId != document.SetId)
                            {
                                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_3003, "The document to replace, " + replaced.UniqueId + ", is of another document set.");
                            }
                            if (replaced.UploadingOrganisation != organisation)
                            {
                                throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0010, "The document to replace, " + replaced.UniqueId + ", was uploaded by another organisation.");
                            }
                            replaced.Status = DocumentStatus.Deprecated;
                            replaced.ReplacedBy = document.EntryUuid;
                            document.Replaces = replaced.EntryUuid;
                        }

                        store.WriteContent(document, part.Value);
                        added.Add(document);
                        store.Documents.Add(document);
                    }
                    return new RegistryResponseType { status = SuccessStatus };
                });
            }
            catch (PcehrFault fault)
            {
                return Failure(fault.Code + ": " + fault.Message, fault.Code.ToString());
            }
        }

        /// <summary>
        /// Runs the FindDocuments stored query on the record of the header's IHI, which the
        /// header's organisation must have access to.
        /// </summary>
        internal static AdhocQueryResponse Query(CommonPcehrHeader header, AdhocQueryRequest request)
        {
            string ihi = PcehrRules.CheckHeader(header, true);
            string organisation = PcehrRules.Organisation(header);
            try
            {
                SlotType1[] slots = request.AdhocQuery == null || request.AdhocQuery.Slot == null ? new SlotType1[0] : request.AdhocQuery.Slot;
                string[] patient = Values(slots, "$XDSDocumentEntryPatientId");
                if (patient == null || patient.Length != 1 || patient[0] != XdsMetadataHelper.ToPatientId(ihi))
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0003, "The query's patient id must be the IHI of the request header, " + ihi + ".");
                }

                string[] statuses = Values(slots, "$XDSDocumentEntryStatus");
                string[] classCodes = Codes(slots, "$XDSDocumentEntryClassCode");
                string[] formatCodes = Codes(slots, "$XDSDocumentEntryFormatCode");
                string[] facilityCodes = Codes(slots, "$XDSDocumentEntryHealthcareFacilityTypeCode");
                string[] practiceCodes = Codes(slots, "$XDSDocumentEntryPracticeSettingCode");
                string[] uniqueIds = Values(slots, "$XDSDocumentEntryUniqueId");

                ExtrinsicObjectType[] found = PcehrStore.Use(false, store =>
                {
                    StoredRecord record = PcehrRules.RequireRecord(store, ihi);
                    PcehrRules.RequireAccess(record, organisation, DateTime.UtcNow);
                    return store.Documents
                        .Where(d => d.Ihi == ihi)
                        .Where(d => statuses == null ? d.Status != DocumentStatus.Deleted : statuses.Contains(XdsMetadataHelper.ToStatusUrn(d.Status)))
                        .Where(d => InRange(d.CreationTime, slots, "$XDSDocumentEntryCreationTime"))
                        .Where(d => InRange(d.ServiceStartTime, slots, "$XDSDocumentEntryServiceStartTime"))
                        .Where(d => InRange(d.ServiceStopTime, slots, "$XDSDocumentEntryServiceStopTime"))
                        .Where(d => classCodes == null || classCodes.Contains(d.ClassCode))
                        .Where(d => formatCodes == null || formatCodes.Contains(d.FormatCode))
                        .Where(d => facilityCodes == null || facilityCodes.Contains(d.FacilityTypeCode))
                        .Where(d => practiceCodes == null || practiceCodes.Contains(d.PracticeSettingCode))
                        .Where(d => uniqueIds == null || uniqueIds.Contains(d.UniqueId))
                        .OrderByDescending(d => d.CreationTime)
                        .Select(d => XdsEntries.ToEntry(d, RepositoryUniqueId))
                        .ToArray();
                });
                return new AdhocQueryResponse { status = SuccessStatus, RegistryObjectList = new RegistryObjectListType { ExtrinsicObject = found } };
            }
            catch (PcehrFault fault)
            {
                return new AdhocQueryResponse
                {
                    status = FailureStatus,
                    RegistryObjectList = new RegistryObjectListType(),
                    RegistryErrorList = Errors(fault.Code + ": " + fault.Message, fault.Code.ToString())
                };
            }
        }

        /// <summary>
        /// Returns the content of the documents asked for from the record of the header's IHI,
        /// which the header's organisation must have access to. A removed document cannot be
        /// retrieved.
        /// </summary>
        internal static RetrieveDocumentSetResponseType Retrieve(CommonPcehrHeader header, RetrieveDocumentSetRequestType request)
        {
            string ihi = PcehrRules.CheckHeader(header, true);
            string organisation = PcehrRules.Organisation(header);
            try
            {
                RetrieveDocumentSetResponseTypeDocumentResponse[] documents = PcehrStore.Use(false, store =>
                {
                    StoredRecord record = PcehrRules.RequireRecord(store, ihi);
                    PcehrRules.RequireAccess(record, organisation, DateTime.UtcNow);
                    return (request.DocumentRequest ?? new RetrieveDocumentSetRequestTypeDocumentRequest[0]).Select(asked =>
                    {
                        StoredDocument document = store.Documents.FirstOrDefault(d => d.Ihi == ihi && d.UniqueId == asked.DocumentUniqueId && d.Status != DocumentStatus.Deleted);
                        if (document == null || (asked.RepositoryUniqueId != null && asked.RepositoryUniqueId != RepositoryUniqueId))
                        {
                            throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0008, "The document " + asked.DocumentUniqueId + " is not on the PCEHR of " + ihi + ".");
                        }
                        return new RetrieveDocumentSetResponseTypeDocumentResponse
                        {
                            RepositoryUniqueId = RepositoryUniqueId,
                            DocumentUniqueId = document.UniqueId,
                            mimeType = XdsEntries.PackageMimeType,
                            Document = store.ReadContent(document)
                        };
                    }).ToArray();
                });
                return new RetrieveDocumentSetResponseType { RegistryResponse = new RegistryResponseType { status = SuccessStatus }, DocumentResponse = documents };
            }
            catch (PcehrFault fault)
            {
                return new RetrieveDocumentSetResponseType { RegistryResponse = Failure(fault.Code + ": " + fault.Message, fault.Code.ToString()) };
            }
        }

        /// <summary>
        /// Returns the registry entries of every version of the document's set on the record of
        /// the header's IHI, newest first.
        /// </summary>
        internal static getChangeHistoryViewResponse ChangeHistory(CommonPcehrHeader header, getChangeHistoryView request)
        {
            string ihi = PcehrRules.CheckHeader(header, true);
            string organisation = PcehrRules.Organisation(header);
            return PcehrStore.Use(false, store =>
            {
                StoredRecord record = PcehrRules.RequireRecord(store, ihi);
                PcehrRules.RequireAccess(record, organisation, DateTime.UtcNow);
                StoredDocument document = store.Documents.FirstOrDefault(d => d.Ihi == ihi && d.UniqueId == request.documentID);
                if (document == null)
                {
                    throw new PcehrFault(StandardErrorCodeType.PCEHR_ERROR_0008, "The document " + request.documentID + " is not on the PCEHR of " + ihi + ".");
                }

                List<StoredDocument> versions = new List<StoredDocument>();
                StoredDocument first = document;
                while (first.Replaces != null)
                {
                    StoredDocument earlier = store.Documents.FirstOrDefault(d => d.EntryUuid == first.Replaces);
                    if (earlier == null)
                    {
                        break;
                    }
                    first = earlier;
                }
                for (StoredDocument version = first; version != null; version = store.Documents.FirstOrDefault(d => d.EntryUuid == version.ReplacedBy))
                {
                    versions.Add(version);
                    if (version.ReplacedBy == null)
                    {
                        break;
                    }
                }
                versions.Reverse();
                return new getChangeHistoryViewResponse
                {
                    responseStatus = new responseStatusType { code = PcehrRecordService.Success, description = versions.Count + " version(s)." },
                    ExtrinsicObject = versions.Select(v => XdsEntries.ToEntry(v, RepositoryUniqueId)).ToArray()
                };
            });
        }

        private static RegistryResponseType Failure(string codeContext, string errorCode)
        {
            return new RegistryResponseType { status = FailureStatus, RegistryErrorList = Errors(codeContext, errorCode) };
        }

        private static RegistryErrorList Errors(string codeContext, string errorCode)
        {
            return new RegistryErrorList
            {
                highestSeverity = ErrorSeverity,
                RegistryError = new[] { new RegistryError { codeContext = codeContext, errorCode = errorCode, severity = ErrorSeverity, location = "PCEHR" } }
            };
        }

        /// <summary>
        /// The values of a query parameter: each slot value is a quoted value or a bracketed list
        /// of quoted values; null when the parameter is not given.
        /// </summary>
        private static string[] Values(SlotType1[] slots, string name)
        {
            SlotType1 slot = slots.FirstOrDefault(s => s.name == name);
            if (slot == null || slot.ValueList == null || slot.ValueList.Value == null)
            {
                return null;
            }
            return slot.ValueList.Value
                .SelectMany(v => v.Trim().TrimStart('(').TrimEnd(')').Split(','))
                .Select(v => v.Trim().Trim('\''))
                .Where(v => v.Length > 0)
                .ToArray();
        }

        /// <summary>The codes of a coded query parameter (code^^scheme values).</summary>
        private static string[] Codes(SlotType1[] slots, string name)
        {
            string[] values = Values(slots, name);
            return values == null ? null : values.Select(v => v.Split('^')[0]).ToArray();
        }

        private static bool InRange(DateTime? value, SlotType1[] slots, string name)
        {
            string[] from = Values(slots, name + "From");
            string[] to = Values(slots, name + "To");
            if (from == null && to == null)
            {
                return true;
            }
            if (!value.HasValue)
            {
                return false;
            }
            DateTime? low = from == null ? null : XdsMetadataHelper.ParseTime(from[0]);
            DateTime? high = to == null ? null : XdsMetadataHelper.ParseTime(to[0]);
            return (!low.HasValue || value.Value >= low.Value) && (!high.HasValue || value.Value < high.Value);
        }
    }
}
