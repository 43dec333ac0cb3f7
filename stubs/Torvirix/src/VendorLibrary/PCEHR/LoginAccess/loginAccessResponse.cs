// Stand-in for the Torvirix vendor library (PCEHR): the login access view.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.LoginAccess
{
    /// <summary>
    /// The login access view: whether the individual has logged in to the PCEHR, and the status of
    /// the record and of the view.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/loginAccess/1.0")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/loginAccess/1.0", IsNullable = false)]
    public class loginAccessResponse
    {
        /// <summary>
        /// Gets or sets Y when the individual has logged in.
        /// </summary>
        public string accessFlag { get; set; }

        /// <summary>
        /// Gets or sets the metadata of the view.
        /// </summary>
        public loginAccessResponseViewMetadata viewMetadata { get; set; }

        /// <summary>
        /// Gets or sets the status of the view.
        /// </summary>
        public viewStatus viewStatus { get; set; }
    }
}
