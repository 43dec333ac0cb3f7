// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseViewMetadataIndividualProfile type of the HealthRecordOverview
// interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// The individual a view is of.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseViewMetadataIndividualProfile
    {
        /// <summary>
        /// Gets or sets the individual's IHI.
        /// </summary>
        public string ihiNumber { get; set; }

        /// <summary>
        /// Gets or sets the individual's demographics.
        /// </summary>
        public individualTypeSupp individual { get; set; }

        /// <summary>
        /// Gets or sets the code of the individual's indigenous status, if known.
        /// </summary>
        public string indigenousStatus { get; set; }

        /// <summary>
        /// Gets or sets the code of the individual's veteran and defence force status, if known.
        /// </summary>
        public string veteranAndADFStatus { get; set; }
    }
}
