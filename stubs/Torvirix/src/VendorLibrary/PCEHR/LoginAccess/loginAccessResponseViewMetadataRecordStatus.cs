// Stand-in for the Torvirix vendor library (PCEHR): the loginAccessResponseViewMetadataRecordStatus
// type of the LoginAccess interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.LoginAccess
{
    /// <summary>
    /// The status of a PCEHR.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/loginAccess/1.0")]
    public class loginAccessResponseViewMetadataRecordStatus
    {
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// Gets or sets the description of the status.
        /// </summary>
        public string statusDescription { get; set; }
    }
}
