using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// An address outside Australia.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class InternationalAddress
    {
        /// <summary>
        /// Gets or sets the address line.
        /// </summary>
        [DataMember]
        public string AddressLine { get; set; }

        /// <summary>
        /// Gets or sets the state or province.
        /// </summary>
        [DataMember]
        public string StateProvince { get; set; }

        /// <summary>
        /// Gets or sets the postcode.
        /// </summary>
        [DataMember]
        public string Postcode { get; set; }

        /// <summary>
        /// Gets or sets the country code; looked up from the country name when empty.
        /// </summary>
        [DataMember]
        public string CountryCode { get; set; }

        /// <summary>
        /// Gets or sets the country name.
        /// </summary>
        [DataMember]
        public string CountryName { get; set; }
    }
}
