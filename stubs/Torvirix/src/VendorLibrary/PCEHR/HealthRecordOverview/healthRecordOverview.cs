// Stand-in for the Torvirix vendor library (PCEHR): the request of the health record overview.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// A request for the health record overview of the PCEHR of the IHI in the request header.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0", IsNullable = false)]
    public class healthRecordOverview
    {
        /// <summary>
        /// Gets or sets the greatest number of characters of each document's clinical synopsis to
        /// return.
        /// </summary>
        public int clinicalSynopsisLength { get; set; }

        /// <summary>
        /// Gets or sets the version of the view asked for.
        /// </summary>
        public string versionNumber { get; set; }
    }
}
