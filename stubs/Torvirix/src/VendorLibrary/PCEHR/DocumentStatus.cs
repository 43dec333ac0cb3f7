// Stand-in for the Torvirix vendor library (PCEHR): the status of a document on the PCEHR.
using System;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// The status of a document entry in the PCEHR document registry.
    /// </summary>
    [Serializable]
    public enum DocumentStatus
    {
        /// <summary>
        /// The document is current.
        /// </summary>
        Approved,

        /// <summary>
        /// The document was replaced by a newer version.
        /// </summary>
        Deprecated,

        /// <summary>
        /// The document was submitted and is not yet available.
        /// </summary>
        Submitted,

        /// <summary>
        /// The document was removed.
        /// </summary>
        Deleted
    }
}
