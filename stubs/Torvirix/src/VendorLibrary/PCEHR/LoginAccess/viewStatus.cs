// Stand-in for the Torvirix vendor library (PCEHR): the viewStatus type of the LoginAccess
// interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.LoginAccess
{
    /// <summary>
    /// The status of a view.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/loginAccess/1.0")]
    public class viewStatus
    {
        /// <summary>
        /// Gets or sets the status code.
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// Gets or sets the description of the status.
        /// </summary>
        public string description { get; set; }
    }
}
