// Stand-in for the Torvirix vendor library (CDA model): an address outside Australia.
using System.Collections.Generic;
using Torvirix.VendorLibrary.CDA.Common.Enums;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Common
{
    /// <summary>
    /// An international address.
    /// </summary>
    public class InternationalAddress
    {
        /// <summary>The address lines.</summary>
        public List<string> AddressLine { get; set; }

        /// <summary>The state or province.</summary>
        public string StateProvince { get; set; }

        /// <summary>The postcode.</summary>
        public string PostCode { get; set; }

        /// <summary>The country.</summary>
        public Country Country { get; set; }
    }
}
