// Stand-in for the Torvirix vendor library (PCEHR): the healthRecordOverviewResponseRecentDocuments
// type of the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// The documents of recent months.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseRecentDocuments
    {
        /// <summary>
        /// Gets or sets the documents, newest first.
        /// </summary>
        [XmlElement]
        public documentDT[] document { get; set; }

        /// <summary>
        /// Gets or sets whether there are any such documents.
        /// </summary>
        public bool informationAvailable { get; set; }
    }
}
