// Stand-in for the Torvirix vendor library (PCEHR): builds and reads the registry entries (ebXML
// extrinsic objects) of documents, from a CDA document on upload and from the store on a query.
using System;
using System.Collections.Generic;
using System.Linq;
using Torvirix.VendorLibrary.PCEHR.ListDocuments;

namespace Torvirix.VendorLibrary.PCEHR.StandIn
{
    /// <summary>
    /// Converts between stored documents and their registry entries.
    /// </summary>
    internal static class XdsEntries
    {
        /// <summary>The object type of a stable document entry.</summary>
        internal const string DocumentEntryType = "urn:uuid:7edca82f-054d-47f2-a032-9b2a5b5186c1";

        /// <summary>The MIME type of an uploaded package.</summary>
        internal const string PackageMimeType = "application/zip";

        /// <summary>
        /// The registry entry of a stored document.
        /// </summary>
        internal static ExtrinsicObjectType ToEntry(StoredDocument document, string repositoryUniqueId)
        {
            List<SlotType1> slots = new List<SlotType1>
            {
                Slot("creationTime", XdsMetadataHelper.ToRegistryTime(document.CreationTime)),
                Slot("repositoryUniqueId", repositoryUniqueId),
                Slot("sourcePatientId", XdsMetadataHelper.ToPatientId(document.Ihi)),
                Slot("size", document.Size.ToString()),
                Slot("hash", document.Hash),
                Slot("languageCode", "en-AU")
            };
            if (document.ServiceStartTime.HasValue)
            {
                slots.Add(Slot("serviceStartTime", XdsMetadataHelper.ToRegistryTime(document.ServiceStartTime.Value)));
            }
            if (document.ServiceStopTime.HasValue)
            {
                slots.Add(Slot("serviceStopTime", XdsMetadataHelper.ToRegistryTime(document.ServiceStopTime.Value)));
            }

            List<ClassificationType> classifications = new List<ClassificationType>
            {
                Classification(document.EntryUuid, XdsMetadataHelper.ClassCodeScheme, document.ClassCode, PcehrCodes.ClassCodeScheme, document.ClassCodeName),
                Classification(document.EntryUuid, XdsMetadataHelper.TypeCodeScheme, document.ClassCode, PcehrCodes.ClassCodeScheme, document.ClassCodeName),
                Classification(document.EntryUuid, XdsMetadataHelper.FormatCodeScheme, document.FormatCode, AdhocQueryBuilder.FormatCodeScheme, document.FormatCodeName)
            };
            if (document.FacilityTypeCode != null)
            {
                classifications.Add(Classification(document.EntryUuid, XdsMetadataHelper.HealthcareFacilityTypeCodeScheme, document.FacilityTypeCode, PcehrCodes.FacilityCodeScheme, null));
            }
            if (document.PracticeSettingCode != null)
            {
                classifications.Add(Classification(document.EntryUuid, XdsMetadataHelper.PracticeSettingCodeScheme, document.PracticeSettingCode, PcehrCodes.FacilityCodeScheme, null));
            }
            ClassificationType author = Classification(document.EntryUuid, XdsMetadataHelper.AuthorScheme, string.Empty, null, null);
            author.Slot = new[]
            {
                Slot("authorPerson", (document.AuthorPersonId ?? string.Empty) + "^" + (document.AuthorPerson ?? string.Empty)),
                Slot("authorInstitution", (document.AuthorInstitution ?? string.Empty) + "^^^^^^^^^" + (document.AuthorInstitutionId ?? string.Empty))
            };
            classifications.Add(author);

            return new ExtrinsicObjectType
            {
                id = document.EntryUuid,
                mimeType = PackageMimeType,
                objectType = DocumentEntryType,
                status = XdsMetadataHelper.ToStatusUrn(document.Status),
                Slot = slots.ToArray(),
                Name = Text(document.Title),
                Classification = classifications.ToArray(),
                ExternalIdentifier = new[]
                {
                    Identifier(document.EntryUuid, XdsMetadataHelper.UniqueIdScheme, document.UniqueId, "XDSDocumentEntry.uniqueId"),
                    Identifier(document.EntryUuid, XdsMetadataHelper.PatientIdScheme, XdsMetadataHelper.ToPatientId(document.Ihi), "XDSDocumentEntry.patientId")
                }
            };
        }

        /// <summary>
        /// The registry entry of a new document, with the metadata read from its CDA document and
        /// the codes the uploader gives.
        /// </summary>
        internal static ExtrinsicObjectType FromCda(string entryUuid, CdaDocumentReader cda, string formatCode, string formatCodeName, string facilityTypeCode, string practiceSettingCode)
        {
            StoredDocument document = new StoredDocument
            {
                EntryUuid = entryUuid,
                UniqueId = cda.UniqueId,
                Ihi = cda.PatientIhi,
                Status = DocumentStatus.Approved,
                ClassCode = cda.TypeCode,
                ClassCodeName = cda.TypeName ?? cda.Title,
                FormatCode = formatCode,
                FormatCodeName = formatCodeName,
                FacilityTypeCode = facilityTypeCode,
                PracticeSettingCode = practiceSettingCode,
                Title = cda.Title,
                CreationTime = cda.EffectiveTime ?? DateTime.UtcNow,
                ServiceStartTime = cda.ServiceStartTime,
                ServiceStopTime = cda.ServiceStopTime,
                AuthorPerson = cda.AuthorName,
                AuthorPersonId = cda.AuthorHpii,
                AuthorInstitution = cda.AuthorOrganisationName,
                AuthorInstitutionId = cda.AuthorHpio
            };
            ExtrinsicObjectType entry = ToEntry(document, null);
            entry.Slot = entry.Slot.Where(s => s.name != "repositoryUniqueId" && s.name != "size" && s.name != "hash").ToArray();
            return entry;
        }

        /// <summary>
        /// Copies the metadata of an uploaded registry entry onto a stored document.
        /// </summary>
        internal static void ReadEntry(ExtrinsicObjectType entry, StoredDocument document)
        {
            document.ClassCode = Code(entry, XdsMetadataHelper.ClassCodeScheme) ?? document.ClassCode;
            document.ClassCodeName = Name(entry, XdsMetadataHelper.ClassCodeScheme) ?? document.ClassCodeName;
            document.FormatCode = Code(entry, XdsMetadataHelper.FormatCodeScheme) ?? document.FormatCode;
            document.FormatCodeName = Name(entry, XdsMetadataHelper.FormatCodeScheme) ?? document.FormatCodeName;
            document.FacilityTypeCode = Code(entry, XdsMetadataHelper.HealthcareFacilityTypeCodeScheme) ?? document.FacilityTypeCode;
            document.PracticeSettingCode = Code(entry, XdsMetadataHelper.PracticeSettingCodeScheme) ?? document.PracticeSettingCode;
            document.Title = XdsMetadataHelper.GetText(entry.Name) ?? document.Title;
            document.CreationTime = XdsMetadataHelper.ParseTime(XdsMetadataHelper.GetSlotValue(entry.Slot, "creationTime")) ?? document.CreationTime;
            document.ServiceStartTime = XdsMetadataHelper.ParseTime(XdsMetadataHelper.GetSlotValue(entry.Slot, "serviceStartTime")) ?? document.ServiceStartTime;
            document.ServiceStopTime = XdsMetadataHelper.ParseTime(XdsMetadataHelper.GetSlotValue(entry.Slot, "serviceStopTime")) ?? document.ServiceStopTime;
        }

        private static string Code(ExtrinsicObjectType entry, string scheme)
        {
            ClassificationType classification = XdsMetadataHelper.GetClassification(entry, scheme);
            return classification == null || string.IsNullOrEmpty(classification.nodeRepresentation) ? null : classification.nodeRepresentation;
        }

        private static string Name(ExtrinsicObjectType entry, string scheme)
        {
            ClassificationType classification = XdsMetadataHelper.GetClassification(entry, scheme);
            return classification == null ? null : XdsMetadataHelper.GetText(classification.Name);
        }

        private static SlotType1 Slot(string name, string value)
        {
            return new SlotType1 { name = name, ValueList = new ValueListType { Value = new[] { value } } };
        }

        private static InternationalStringType Text(string value)
        {
            return value == null ? null : new InternationalStringType { LocalizedString = new[] { new LocalizedStringType { value = value } } };
        }

        private static ClassificationType Classification(string entryUuid, string scheme, string code, string codingScheme, string name)
        {
            return new ClassificationType
            {
                id = "urn:uuid:" + Guid.NewGuid(),
                classificationScheme = scheme,
                classifiedObject = entryUuid,
                nodeRepresentation = code,
                Slot = codingScheme == null ? null : new[] { Slot("codingScheme", codingScheme) },
                Name = Text(name)
            };
        }

        private static ExternalIdentifierType Identifier(string entryUuid, string scheme, string value, string name)
        {
            return new ExternalIdentifierType
            {
                id = "urn:uuid:" + Guid.NewGuid(),
                registryObject = entryUuid,
                identificationScheme = scheme,
                value = value,
                Name = Text(name)
            };
        }
    }
}
