// Stand-in for the Torvirix vendor library (PCEHR): the sex values of the RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// A person's sex.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public enum sex
    {
        /// <summary>
        /// Male.
        /// </summary>
        [XmlEnum("M")]
        MALE,

        /// <summary>
        /// Female.
        /// </summary>
        [XmlEnum("F")]
        FEMALE,

        /// <summary>
        /// Intersex or indeterminate.
        /// </summary>
        [XmlEnum("I")]
        UNDETERMINED,

        /// <summary>
        /// Not stated.
        /// </summary>
        [XmlEnum("N")]
        NOTSTATED
    }
}
