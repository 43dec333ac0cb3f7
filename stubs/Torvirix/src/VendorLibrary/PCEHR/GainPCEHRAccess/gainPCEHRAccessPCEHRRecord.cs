// Stand-in for the Torvirix vendor library (PCEHR): the request of the gainPCEHRAccess service.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.GainPCEHRAccess
{
    /// <summary>
    /// The PCEHR to gain access to, which is the one of the IHI in the request header, and how
    /// access is sought: with no details for access without a code, or with an access code or
    /// emergency access.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/cdafr/profile/2008/06/03")]
    [XmlRoot("PCEHRRecord", Namespace = "http://www.torvirix.gov.au/schema/cdafr/profile/2008/06/03", IsNullable = false)]
    public class gainPCEHRAccessPCEHRRecord
    {
        /// <summary>
        /// Gets or sets how access is sought; null for access without a code.
        /// </summary>
        public gainPCEHRAccessPCEHRRecordAuthorisationDetails authorisationDetails { get; set; }
    }
}
