// Stand-in for the Torvirix vendor library (PCEHR): the nameTypeDT type of the
// DiagnosticImagingReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView
{
    /// <summary>
    /// A person's name in a document.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0")]
    public class nameTypeDT
    {
        /// <summary>
        /// Gets or sets the titles.
        /// </summary>
        [XmlElement]
        public string[] nameTitle { get; set; }

        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        public string familyName { get; set; }

        /// <summary>
        /// Gets or sets the given names.
        /// </summary>
        [XmlElement]
        public string[] givenName { get; set; }

        /// <summary>
        /// Gets or sets the suffixes.
        /// </summary>
        [XmlElement]
        public string[] nameSuffix { get; set; }

        /// <summary>
        /// Gets or sets the use of the name.
        /// </summary>
        public string usage { get; set; }
    }
}
