// Stand-in for the Torvirix vendor library (CDA model): the address that the model factory creates.
using Torvirix.VendorLibrary.CDA.Common.Enums;
using Torvirix.VendorLibrary.CDA.SCSModel.Common;

namespace Torvirix.VendorLibrary.CDA
{
    /// <summary>
    /// An address.
    /// </summary>
    internal class Address : IAddress
    {
        /// <inheritdoc />
        public AddressPurpose AddressPurpose { get; set; }

        /// <inheritdoc />
        public AustralianAddress AustralianAddress { get; set; }

        /// <inheritdoc />
        public InternationalAddress InternationalAddress { get; set; }
    }
}
