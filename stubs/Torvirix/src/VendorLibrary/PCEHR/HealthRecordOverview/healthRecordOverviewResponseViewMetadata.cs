// Stand-in for the Torvirix vendor library (PCEHR): the healthRecordOverviewResponseViewMetadata
// type of the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// The metadata of the view: the individual it is of.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseViewMetadata
    {
        /// <summary>
        /// Gets or sets the individual the view is of.
        /// </summary>
        public healthRecordOverviewResponseViewMetadataIndividualProfile individualProfile { get; set; }
    }
}
