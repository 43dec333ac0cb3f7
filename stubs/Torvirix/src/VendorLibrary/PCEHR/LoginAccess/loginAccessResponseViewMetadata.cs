// Stand-in for the Torvirix vendor library (PCEHR): the loginAccessResponseViewMetadata type of the
// LoginAccess interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.LoginAccess
{
    /// <summary>
    /// The metadata of the login access view.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/loginAccess/1.0")]
    public class loginAccessResponseViewMetadata
    {
        /// <summary>
        /// Gets or sets the status of the record.
        /// </summary>
        public loginAccessResponseViewMetadataRecordStatus recordStatus { get; set; }
    }
}
