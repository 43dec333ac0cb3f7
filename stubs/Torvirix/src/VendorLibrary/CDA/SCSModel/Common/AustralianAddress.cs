// Stand-in for the Torvirix vendor library (CDA model): an address in Australia.
using System.Collections.Generic;
using Torvirix.VendorLibrary.CDA.Common.Enums;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Common
{
    /// <summary>
    /// An Australian address.
    /// </summary>
    public class AustralianAddress
    {
        /// <summary>The street address lines, as written.</summary>
        public List<string> UnstructuredAddressLines { get; set; }

        /// <summary>The suburb, town or locality.</summary>
        public string SuburbTownLocality { get; set; }

        /// <summary>The state or territory.</summary>
        public AustralianState State { get; set; }

        /// <summary>The postcode.</summary>
        public string PostCode { get; set; }
    }
}
