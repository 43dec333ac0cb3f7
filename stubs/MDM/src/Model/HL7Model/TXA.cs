// Stand-in for the MDM library: the HL7 v2 transcription document header segment.
using System;

namespace MDM.Model.HL7Model
{
    /// <summary>
    /// The document notification (TXA).
    /// </summary>
    public class TXA
    {
        /// <summary>TXA-2, the document type.</summary>
        public string DocumentType { get; set; }

        /// <summary>TXA-4, when the document was made.</summary>
        public DateTime? ActivityDateTime { get; set; }

        /// <summary>TXA-5, the author's identifier (e.g. an HPI-I).</summary>
        public string AuthorId { get; set; }

        /// <summary>TXA-5, the authority of the author's identifier (e.g. "AUSHIC" for an HPI-I).</summary>
        public string AuthorIdAssigningAuthority { get; set; }

        /// <summary>TXA-5, the author's family name.</summary>
        public string AuthorFamilyName { get; set; }

        /// <summary>TXA-5, the author's given names.</summary>
        public string AuthorGivenNames { get; set; }

        /// <summary>TXA-5, the author's title.</summary>
        public string AuthorTitle { get; set; }

        /// <summary>TXA-12, the unique document number.</summary>
        public string UniqueDocumentNumber { get; set; }

        /// <summary>TXA-17, the document completion status; "AU" (authenticated) when not given.</summary>
        public string DocumentCompletionStatus { get; set; }

        /// <summary>TXA-19, the document availability status; "AV" (available) when not given.</summary>
        public string DocumentAvailabilityStatus { get; set; }
    }
}
