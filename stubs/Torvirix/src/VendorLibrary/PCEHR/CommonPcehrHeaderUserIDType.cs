// Stand-in for the Torvirix vendor library (PCEHR): the kinds of user identifier in a PCEHR request
// header.
using System;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// The kind of identifier that names the user in the header of a PCEHR request.
    /// </summary>
    [Serializable]
    public enum CommonPcehrHeaderUserIDType
    {
        /// <summary>
        /// The user is named by an HPI-I.
        /// </summary>
        HPII,

        /// <summary>
        /// The user is named by an identifier of the organisation's own system.
        /// </summary>
        LocalSystemIdentifier
    }
}
