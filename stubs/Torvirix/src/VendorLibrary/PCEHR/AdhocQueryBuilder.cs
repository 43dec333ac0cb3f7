// Stand-in for the Torvirix vendor library (PCEHR): builds the registry stored query (FindDocuments)
// that lists the documents on an individual's PCEHR.
using System.Collections.Generic;
using System.Linq;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.PCEHR.ListDocuments;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// Builds the stored query that finds the documents on an individual's PCEHR. Each filter left
    /// null puts no restriction on the search.
    /// </summary>
    public class AdhocQueryBuilder
    {
        /// <summary>The id of the FindDocuments stored query.</summary>
        internal const string FindDocumentsQueryId = "urn:uuid:14d4debf-8f97-4251-9a74-a90016b0af0d";

        /// <summary>The coding scheme of the format codes.</summary>
        internal const string FormatCodeScheme = "PCEHR_FormatCodes";

        private readonly string ihi;

        private readonly IList<DocumentStatus> documentStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdhocQueryBuilder"/> class that finds the
        /// documents of any status other than removed.
        /// </summary>
        /// <param name="ihi">The IHI of the individual.</param>
        public AdhocQueryBuilder(string ihi)
            : this(ihi, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdhocQueryBuilder"/> class that finds the
        /// documents of the given statuses; an empty list finds none.
        /// </summary>
        /// <param name="ihi">The IHI of the individual.</param>
        /// <param name="documentStatus">The statuses.</param>
        public AdhocQueryBuilder(string ihi, IList<DocumentStatus> documentStatus)
        {
            this.ihi = ihi;
            this.documentStatus = documentStatus;
        }

        /// <summary>
        /// Gets or sets the earliest creation time of a document.
        /// </summary>
        public ISO8601DateTime CreationTimeFrom { get; set; }

        /// <summary>
        /// Gets or sets the latest creation time of a document.
        /// </summary>
        public ISO8601DateTime CreationTimeTo { get; set; }

        /// <summary>
        /// Gets or sets the earliest start of the service a document records.
        /// </summary>
        public ISO8601DateTime ServiceStartTimeFrom { get; set; }

        /// <summary>
        /// Gets or sets the latest start of the service a document records.
        /// </summary>
        public ISO8601DateTime ServiceStartTimeTo { get; set; }

        /// <summary>
        /// Gets or sets the earliest end of the service a document records.
        /// </summary>
        public ISO8601DateTime ServiceStopTimeFrom { get; set; }

        /// <summary>
        /// Gets or sets the latest end of the service a document records.
        /// </summary>
        public ISO8601DateTime ServiceStopTimeTo { get; set; }

        /// <summary>
        /// Gets or sets the kinds of document to find.
        /// </summary>
        public IList<ClassCodes> ClassCode { get; set; }

        /// <summary>
        /// Gets or sets the unique id, in OID form, of the one document to find.
        /// </summary>
        public string DocumentUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the format codes a document must have.
        /// </summary>
        public List<PcehrFormatCode> FormatCode { get; set; }

        /// <summary>
        /// Gets or sets the kinds of healthcare facility the documents come from.
        /// </summary>
        public IList<HealthcareFacilityTypeCodes> HealthcareFacilityTypeCode { get; set; }

        /// <summary>
        /// Gets or sets the clinical specialties the documents come from.
        /// </summary>
        public IList<PracticeSettingTypes> PracticeSettingCode { get; set; }

        /// <summary>
        /// Builds the stored query request.
        /// </summary>
        /// <returns>The request.</returns>
        public AdhocQueryRequest BuildRequest()
        {
            List<SlotType1> slots = new List<SlotType1>();
            slots.Add(Slot("$XDSDocumentEntryPatientId", "'" + XdsMetadataHelper.ToPatientId(ihi) + "'"));
            if (documentStatus != null)
            {
                slots.Add(Slot("$XDSDocumentEntryStatus", documentStatus.Select(XdsMetadataHelper.ToStatusUrn)));
            }

            AddTime(slots, "$XDSDocumentEntryCreationTimeFrom", CreationTimeFrom);
            AddTime(slots, "$XDSDocumentEntryCreationTimeTo", CreationTimeTo);
            AddTime(slots, "$XDSDocumentEntryServiceStartTimeFrom", ServiceStartTimeFrom);
            AddTime(slots, "$XDSDocumentEntryServiceStartTimeTo", ServiceStartTimeTo);
            AddTime(slots, "$XDSDocumentEntryServiceStopTimeFrom", ServiceStopTimeFrom);
            AddTime(slots, "$XDSDocumentEntryServiceStopTimeTo", ServiceStopTimeTo);
            if (ClassCode != null)
            {
                slots.Add(Slot("$XDSDocumentEntryClassCode", ClassCode.Select(c => PcehrCodes.Of(c)[0] + "^^" + PcehrCodes.ClassCodeScheme)));
            }
            if (DocumentUniqueId != null)
            {
                slots.Add(Slot("$XDSDocumentEntryUniqueId", new[] { DocumentUniqueId }));
            }
            if (FormatCode != null)
            {
                slots.Add(Slot("$XDSDocumentEntryFormatCode", FormatCode.Select(f => f.ConceptCode + "^^" + FormatCodeScheme)));
            }
            if (HealthcareFacilityTypeCode != null)
            {
                slots.Add(Slot("$XDSDocumentEntryHealthcareFacilityTypeCode", HealthcareFacilityTypeCode.Select(c => PcehrCodes.Of(c)[0] + "^^" + PcehrCodes.FacilityCodeScheme)));
            }
            if (PracticeSettingCode != null)
            {
                slots.Add(Slot("$XDSDocumentEntryPracticeSettingCode", PracticeSettingCode.Select(c => PcehrCodes.Of(c)[0] + "^^" + PcehrCodes.FacilityCodeScheme)));
            }

            return new AdhocQueryRequest
            {
                ResponseOption = new ResponseOptionType { returnType = "LeafClass", returnComposedObjects = true },
                AdhocQuery = new AdhocQueryType { id = FindDocumentsQueryId, Slot = slots.ToArray() }
            };
        }

        private static void AddTime(List<SlotType1> slots, string name, ISO8601DateTime value)
        {
            if (value != null)
            {
                slots.Add(Slot(name, value.ToString()));
            }
        }

        private static SlotType1 Slot(string name, string value)
        {
            return new SlotType1 { name = name, ValueList = new ValueListType { Value = new[] { value } } };
        }

        private static SlotType1 Slot(string name, IEnumerable<string> values)
        {
            return Slot(name, "(" + string.Join(",", values.Select(v => "'" + v + "'")) + ")");
        }

        /// <summary>
        /// A format code a document must have, with its name.
        /// </summary>
        public class PcehrFormatCode
        {
            /// <summary>
            /// Gets or sets the format code.
            /// </summary>
            public string ConceptCode { get; set; }

            /// <summary>
            /// Gets or sets the name of the format.
            /// </summary>
            public string ConceptName { get; set; }
        }
    }
}
