// Stand-in for the Torvirix vendor library (PCEHR): the documentDT type of the HealthRecordOverview
// interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// A document in the health record overview.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class documentDT
    {
        /// <summary>
        /// Gets or sets when the document took effect (an XML date-time).
        /// </summary>
        public string effectiveDateTime { get; set; }

        /// <summary>
        /// Gets or sets the link that retrieves the document.
        /// </summary>
        public string documentLink { get; set; }

        /// <summary>
        /// Gets or sets the name of the kind of document.
        /// </summary>
        public string documentTypeName { get; set; }

        /// <summary>
        /// Gets or sets the code of the kind of document.
        /// </summary>
        public CodedType documentTypeCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the author.
        /// </summary>
        public nameTypeDT documentAuthorPersonName { get; set; }

        /// <summary>
        /// Gets or sets the HPI-I of the author.
        /// </summary>
        public string documentAuthorPersonIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the role of the author.
        /// </summary>
        public string documentAuthorRole { get; set; }

        /// <summary>
        /// Gets or sets the name of the author's organisation.
        /// </summary>
        public string documentAuthorOrganisationName { get; set; }

        /// <summary>
        /// Gets or sets the HPI-O of the author's organisation.
        /// </summary>
        public string documentAuthorOrganisationIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the start of the document's narrative, cut to the length asked for.
        /// </summary>
        public string clinicalSynopsis { get; set; }
    }
}
