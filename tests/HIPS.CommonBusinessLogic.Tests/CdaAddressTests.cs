using HIPS.CommonBusinessLogic.Mapping;
using HIPS.PcehrDataStore.Schemas.Schemas;
using Torvirix.VendorLibrary.CDA;
using Xunit;

namespace HIPS.CommonBusinessLogic.Tests
{
    /// <summary>
    /// A patient's stored address as the CDA documents made for the patient give it (the address maps the report
    /// generators take it through).
    /// </summary>
    public class CdaAddressTests
    {
        [Fact]
        public void AnAddressStoredWithoutACountryIsAustralian()
        {
            var address = new Address { AddressLine1 = "1 Main St", PlaceName = "Sydney", AustralianStateCode = "NSW", PostCode = "2000", AddressTypeDescription = "Home" };

            IAddress mapped = address.Map<IAddress>();

            Assert.Equal("2000", mapped.AustralianAddress.PostCode);
            Assert.Null(mapped.InternationalAddress);
        }
    }
}
