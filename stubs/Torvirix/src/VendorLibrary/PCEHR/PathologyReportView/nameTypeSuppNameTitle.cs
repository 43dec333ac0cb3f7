// Stand-in for the Torvirix vendor library (PCEHR): the nameTypeSuppNameTitle values of the
// PathologyReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.PathologyReportView
{
    /// <summary>
    /// Name titles.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/pathologyReport/1.0")]
    public enum nameTypeSuppNameTitle
    {
        /// <summary>
        /// Mr.
        /// </summary>
        [XmlEnum("MR")]
        Mr,

        /// <summary>
        /// Mrs.
        /// </summary>
        [XmlEnum("MRS")]
        Mrs,

        /// <summary>
        /// Ms.
        /// </summary>
        [XmlEnum("MS")]
        Ms,

        /// <summary>
        /// Miss.
        /// </summary>
        [XmlEnum("MISS")]
        Miss,

        /// <summary>
        /// Doctor.
        /// </summary>
        [XmlEnum("DR")]
        Dr,

        /// <summary>
        /// Professor.
        /// </summary>
        [XmlEnum("PROF")]
        Prof
    }
}
