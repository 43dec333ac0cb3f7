// Stand-in for the Torvirix vendor library (PCEHR): the informationAvailableDTFlavor values of the
// HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// Why it is unknown whether there is information (HL7 null flavours).
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public enum informationAvailableDTFlavor
    {
        /// <summary>
        /// No information.
        /// </summary>
        NI,

        /// <summary>
        /// Not applicable.
        /// </summary>
        NA,

        /// <summary>
        /// Unknown.
        /// </summary>
        UNK,

        /// <summary>
        /// Asked but unknown.
        /// </summary>
        ASKU,

        /// <summary>
        /// Temporarily unavailable.
        /// </summary>
        NAV,

        /// <summary>
        /// Not asked.
        /// </summary>
        NASK,

        /// <summary>
        /// Masked.
        /// </summary>
        MSK
    }
}
