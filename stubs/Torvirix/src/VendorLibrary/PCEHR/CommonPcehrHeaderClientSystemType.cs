// Stand-in for the Torvirix vendor library (PCEHR): the kinds of client system in a PCEHR request
// header.
using System;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// The kind of system that sends a PCEHR request.
    /// </summary>
    [Serializable]
    public enum CommonPcehrHeaderClientSystemType
    {
        /// <summary>
        /// A clinical information system of a healthcare provider.
        /// </summary>
        CIS,

        /// <summary>
        /// A contracted service provider acting for healthcare providers.
        /// </summary>
        CSP,

        /// <summary>
        /// A content management system.
        /// </summary>
        CMS
    }
}
