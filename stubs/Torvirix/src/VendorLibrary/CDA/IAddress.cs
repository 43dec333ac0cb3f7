// Stand-in for the Torvirix vendor library (CDA model): an address, Australian or international.
using Torvirix.VendorLibrary.CDA.Common.Enums;
using Torvirix.VendorLibrary.CDA.SCSModel.Common;

namespace Torvirix.VendorLibrary.CDA
{
    /// <summary>
    /// An address with its purpose; one of the Australian and international parts is set.
    /// </summary>
    public interface IAddress
    {
        /// <summary>The purpose of the address.</summary>
        AddressPurpose AddressPurpose { get; set; }

        /// <summary>The address when it is in Australia.</summary>
        AustralianAddress AustralianAddress { get; set; }

        /// <summary>The address when it is outside Australia.</summary>
        InternationalAddress InternationalAddress { get; set; }
    }
}
