// Stand-in for the Torvirix vendor library (PCEHR): the
// registerPCEHRAssertionsIdentityIndigenousStatus values of the RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The indigenous statuses an individual may state.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public enum registerPCEHRAssertionsIdentityIndigenousStatus
    {
        /// <summary>
        /// Aboriginal but not Torres Strait Islander.
        /// </summary>
        [XmlEnum("1")]
        ABORIGINAL,

        /// <summary>
        /// Torres Strait Islander but not Aboriginal.
        /// </summary>
        [XmlEnum("2")]
        TORRESSTRAITISLANDER,

        /// <summary>
        /// Both Aboriginal and Torres Strait Islander.
        /// </summary>
        [XmlEnum("3")]
        BOTHABORIGINALANDTORRESSTRAITISLANDER,

        /// <summary>
        /// Neither Aboriginal nor Torres Strait Islander.
        /// </summary>
        [XmlEnum("4")]
        NOTABORIGINALORTORRESSTRAITISLANDER,

        /// <summary>
        /// Not stated.
        /// </summary>
        [XmlEnum("9")]
        NOTSTATED
    }
}
