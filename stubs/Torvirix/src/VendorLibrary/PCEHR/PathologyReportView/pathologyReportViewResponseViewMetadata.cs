// Stand-in for the Torvirix vendor library (PCEHR): the pathologyReportViewResponseViewMetadata
// type of the PathologyReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.PathologyReportView
{
    /// <summary>
    /// The metadata of the view: the individual it is of.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/pathologyReport/1.0")]
    public class pathologyReportViewResponseViewMetadata
    {
        /// <summary>
        /// Gets or sets the individual the view is of.
        /// </summary>
        public pathologyReportViewResponseViewMetadataIndividualProfile individualProfile { get; set; }
    }
}
