// Stand-in for the Torvirix vendor library (PCEHR): the request of the prescription and dispense
// view.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.GetView
{
    /// <summary>
    /// A request for the prescription and dispense view: a CDA document that lists the prescription
    /// and dispense records of a period on the PCEHR of the IHI in the request header.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/getView/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/getView/1.0", IsNullable = false)]
    public class prescriptionAndDispenseView
    {
        /// <summary>
        /// Gets or sets the start of the period.
        /// </summary>
        public DateTime fromDate { get; set; }

        /// <summary>
        /// Gets or sets the end of the period.
        /// </summary>
        public DateTime toDate { get; set; }

        /// <summary>
        /// Gets or sets the version of the view asked for.
        /// </summary>
        public string versionNumber { get; set; }
    }
}
