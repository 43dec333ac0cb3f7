// Stand-in for the Torvirix vendor library (PCEHR): the doesPCEHRExistResponseAccessCodeRequired
// values of the DoesPCEHRExist interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DoesPCEHRExist
{
    /// <summary>
    /// What an organisation needs to gain access to a PCEHR.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/cdafr/profile/2008/06/03")]
    public enum doesPCEHRExistResponseAccessCodeRequired
    {
        /// <summary>
        /// Access needs the individual's access code.
        /// </summary>
        WithCode,

        /// <summary>
        /// Access can be gained without a code.
        /// </summary>
        WithoutCode,

        /// <summary>
        /// The organisation already has access.
        /// </summary>
        AccessGranted
    }
}
