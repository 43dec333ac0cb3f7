// Stand-in for the Torvirix vendor library (PCEHR): one document version in the stand-in's store,
// with the registry metadata it was uploaded with.
using System;

namespace Torvirix.VendorLibrary.PCEHR.StandIn
{
    /// <summary>
    /// A document version held on a PCEHR by the stand-in. Its content (the uploaded package) is
    /// kept in a file of its own.
    /// </summary>
    internal class StoredDocument
    {
        internal string EntryUuid { get; set; }

        internal string UniqueId { get; set; }

        internal string Ihi { get; set; }

        internal DocumentStatus Status { get; set; }

        internal string SetId { get; set; }

        internal string Version { get; set; }

        internal string ClassCode { get; set; }

        internal string ClassCodeName { get; set; }

        internal string FormatCode { get; set; }

        internal string FormatCodeName { get; set; }

        internal string FacilityTypeCode { get; set; }

        internal string PracticeSettingCode { get; set; }

        internal string Title { get; set; }

        internal DateTime CreationTime { get; set; }

        internal DateTime? ServiceStartTime { get; set; }

        internal DateTime? ServiceStopTime { get; set; }

        internal string AuthorPerson { get; set; }

        internal string AuthorPersonId { get; set; }

        internal string AuthorInstitution { get; set; }

        internal string AuthorInstitutionId { get; set; }

        /// <summary>The HPI-O of the organisation that uploaded the document.</summary>
        internal string UploadingOrganisation { get; set; }

        internal DateTime Uploaded { get; set; }

        internal DateTime? Removed { get; set; }

        internal string RemovalReason { get; set; }

        /// <summary>The entry UUID of the version this one replaced.</summary>
        internal string Replaces { get; set; }

        /// <summary>The entry UUID of the version that replaced this one.</summary>
        internal string ReplacedBy { get; set; }

        internal int Size { get; set; }

        internal string Hash { get; set; }

        /// <summary>The name of the file in the store's documents folder that holds the content.</summary>
        internal string FileName { get; set; }
    }
}
