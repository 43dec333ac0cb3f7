// Stand-in for the Torvirix vendor library (PCEHR): an error the PCEHR stand-in raises while it
// handles a request, which the client returns as a SOAP fault or a registry error.
using System;

namespace Torvirix.VendorLibrary.PCEHR.StandIn
{
    /// <summary>
    /// A request the PCEHR stand-in rejects, with the error code and description.
    /// </summary>
    internal class PcehrFault : Exception
    {
        internal PcehrFault(StandardErrorCodeType code, string message)
            : base(message)
        {
            Code = code;
        }

        /// <summary>The error code.</summary>
        internal StandardErrorCodeType Code { get; private set; }
    }
}
