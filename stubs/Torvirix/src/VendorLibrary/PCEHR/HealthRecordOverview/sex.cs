// Stand-in for the Torvirix vendor library (PCEHR): the sex values of the HealthRecordOverview
// interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// A person's sex.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public enum sex
    {
        /// <summary>
        /// Male.
        /// </summary>
        M,

        /// <summary>
        /// Female.
        /// </summary>
        F,

        /// <summary>
        /// Intersex or indeterminate.
        /// </summary>
        I,

        /// <summary>
        /// Not stated.
        /// </summary>
        N
    }
}
