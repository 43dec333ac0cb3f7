// Stand-in for the Torvirix vendor library (CDA model): an electronic communication address.
using Torvirix.VendorLibrary.CDA.Common.Enums;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Common
{
    /// <summary>
    /// A telephone number, fax number, email or web address, written as a CDA telecom element.
    /// </summary>
    public class Telecom
    {
        /// <summary>The medium.</summary>
        public TelecomMedium Medium { get; set; }

        /// <summary>The number or address, without a URL scheme.</summary>
        public string Address { get; set; }

        /// <summary>The use.</summary>
        public TelecomUse Usage { get; set; }
    }
}
