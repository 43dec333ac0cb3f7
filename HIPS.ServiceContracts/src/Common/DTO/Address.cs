using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// A postal or residential address.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class Address
    {
        /// <summary>
        /// Gets or sets what the address is used for.
        /// </summary>
        [DataMember]
        public AddressPurpose AddressPurpose { get; set; }

        /// <summary>
        /// Gets or sets the first address line.
        /// </summary>
        [DataMember]
        public string AddressLine1 { get; set; }

        /// <summary>
        /// Gets or sets the second address line.
        /// </summary>
        [DataMember]
        public string AddressLine2 { get; set; }

        /// <summary>
        /// Gets or sets the suburb, town or locality.
        /// </summary>
        [DataMember]
        public string PlaceName { get; set; }

        /// <summary>
        /// Gets or sets the state of an Australian address.
        /// </summary>
        [DataMember]
        public AustralianState AustralianState { get; set; }

        /// <summary>
        /// Gets or sets the state or province of an address outside Australia.
        /// </summary>
        [DataMember]
        public string InternationalStateCode { get; set; }

        /// <summary>
        /// Gets or sets the postcode.
        /// </summary>
        [DataMember]
        public string Postcode { get; set; }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        [DataMember]
        public string CountryName { get; set; }
    }
}
