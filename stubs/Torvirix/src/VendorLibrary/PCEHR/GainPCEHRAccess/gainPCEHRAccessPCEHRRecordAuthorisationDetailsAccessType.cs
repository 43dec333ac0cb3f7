// Stand-in for the Torvirix vendor library (PCEHR): the
// gainPCEHRAccessPCEHRRecordAuthorisationDetailsAccessType values of the GainPCEHRAccess interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.GainPCEHRAccess
{
    /// <summary>
    /// The kinds of access that name their authorisation.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/cdafr/profile/2008/06/03")]
    public enum gainPCEHRAccessPCEHRRecordAuthorisationDetailsAccessType
    {
        /// <summary>
        /// Access with the access code the individual gave.
        /// </summary>
        AccessCode,

        /// <summary>
        /// Emergency access, granted for a limited time without the individual's code.
        /// </summary>
        EmergencyAccess
    }
}
