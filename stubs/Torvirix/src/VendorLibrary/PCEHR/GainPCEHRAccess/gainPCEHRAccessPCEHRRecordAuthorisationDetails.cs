// Stand-in for the Torvirix vendor library (PCEHR): the
// gainPCEHRAccessPCEHRRecordAuthorisationDetails type of the GainPCEHRAccess interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.GainPCEHRAccess
{
    /// <summary>
    /// How access to a PCEHR is sought.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/cdafr/profile/2008/06/03")]
    public class gainPCEHRAccessPCEHRRecordAuthorisationDetails
    {
        /// <summary>
        /// Gets or sets the kind of access sought.
        /// </summary>
        public gainPCEHRAccessPCEHRRecordAuthorisationDetailsAccessType accessType { get; set; }

        /// <summary>
        /// Gets or sets the access code the individual gave; for access with a code.
        /// </summary>
        public string accessCode { get; set; }
    }
}
