using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// An address of a person in a CDA document: Australian (with a state) or international (with a
    /// country and a state code).
    /// </summary>
    [Serializable]
    [DataContract]
    public class Address
    {
        /// <summary>
        /// Gets or sets what the address is used for.
        /// </summary>
        [DataMember]
        public AddressPurpose AddressPurpose { get; set; }

        /// <summary>
        /// Gets or sets the first line of the street address.
        /// </summary>
        [DataMember]
        public string AddressLine1 { get; set; }

        /// <summary>
        /// Gets or sets the second line of the street address.
        /// </summary>
        [DataMember]
        public string AddressLine2 { get; set; }

        /// <summary>
        /// Gets or sets the suburb, town or locality.
        /// </summary>
        [DataMember]
        public string PlaceName { get; set; }

        /// <summary>
        /// Gets or sets the state or territory of an Australian address.
        /// </summary>
        [DataMember]
        public AustralianState AustralianState { get; set; }

        /// <summary>
        /// Gets or sets the state or province of an international address.
        /// </summary>
        [DataMember]
        public string InternationalStateCode { get; set; }

        /// <summary>
        /// Gets or sets the postcode.
        /// </summary>
        [DataMember]
        public string Postcode { get; set; }

        /// <summary>
        /// Gets or sets the name of the country.
        /// </summary>
        [DataMember]
        public string CountryName { get; set; }
    }
}
