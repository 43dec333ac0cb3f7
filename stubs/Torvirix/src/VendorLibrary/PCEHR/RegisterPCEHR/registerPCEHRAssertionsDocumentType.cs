// Stand-in for the Torvirix vendor library (PCEHR): the registerPCEHRAssertionsDocumentType values
// of the RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The kinds of document an individual consents to, or opts out of, when registering.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public enum registerPCEHRAssertionsDocumentType
    {
        /// <summary>
        /// Data of the Australian Organ Donor Register.
        /// </summary>
        [XmlEnum("AODR")]
        AUSTRALIANORGANDONORREGISTRATIONDATA,

        /// <summary>
        /// Data of the Australian Childhood Immunisation Register.
        /// </summary>
        [XmlEnum("ACIR")]
        AUSTRALIANCHILDHOODIMMUNISATIONREGISTER,

        /// <summary>
        /// Medicare Benefits Schedule claims.
        /// </summary>
        [XmlEnum("MBS")]
        MEDICAREBENEFITSSCHEDULE,

        /// <summary>
        /// Medicare Benefits Schedule claims made before the registration.
        /// </summary>
        [XmlEnum("MBSPastAssimilation")]
        MBSPASTASSIMILATION,

        /// <summary>
        /// Pharmaceutical Benefits Scheme claims.
        /// </summary>
        [XmlEnum("PBS")]
        PHARMACEUTICALBENEFITSSCHEDULE,

        /// <summary>
        /// Pharmaceutical Benefits Scheme claims made before the registration.
        /// </summary>
        [XmlEnum("PBSPastAssimilation")]
        PBSPASTASSIMILATION
    }
}
