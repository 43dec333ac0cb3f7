// Stand-in for the Torvirix vendor library (PCEHR): the
// registerPCEHRAssertionsIdentityEvidenceOfIdentityType values of the RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The kinds of document that prove an individual's identity.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public enum registerPCEHRAssertionsIdentityEvidenceOfIdentityType
    {
        /// <summary>
        /// A birth certificate.
        /// </summary>
        [XmlEnum("BirthCertificate")]
        BIRTHCERTIFICATE,

        /// <summary>
        /// A driver's licence.
        /// </summary>
        [XmlEnum("DriversLicence")]
        DRIVERSLICENCE,

        /// <summary>
        /// A Medicare card.
        /// </summary>
        [XmlEnum("MedicareCard")]
        MEDICARECARD,

        /// <summary>
        /// An Australian passport.
        /// </summary>
        [XmlEnum("AusPass")]
        AUSPASS,

        /// <summary>
        /// A DVA card.
        /// </summary>
        [XmlEnum("DVACard")]
        DVACARD,

        /// <summary>
        /// A concession card.
        /// </summary>
        [XmlEnum("ConcessionaryCard")]
        CONCESSIONARYCARD,

        /// <summary>
        /// A refugee card.
        /// </summary>
        [XmlEnum("RefugeeCard")]
        REFUGEECARD,

        /// <summary>
        /// An ImmiCard.
        /// </summary>
        [XmlEnum("ImmiCard")]
        IMMICARD,

        /// <summary>
        /// A foreign passport or other travel document.
        /// </summary>
        [XmlEnum("PassportOrOtherTravelDocument")]
        PASSPORTOROTHERTRAVELDOCUMENT,

        /// <summary>
        /// Another document.
        /// </summary>
        [XmlEnum("Other")]
        OTHER
    }
}
