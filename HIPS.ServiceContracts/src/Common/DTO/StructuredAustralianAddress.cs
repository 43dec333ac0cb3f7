using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO
{
    /// <summary>
    /// An Australian address in the structured form the HI Service searches take.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class StructuredAustralianAddress
    {
        /// <summary>
        /// Gets or sets the level number.
        /// </summary>
        [DataMember]
        public string LevelNumber { get; set; }

        /// <summary>
        /// Gets or sets the level type.
        /// </summary>
        [DataMember]
        public string LevelType { get; set; }

        /// <summary>
        /// Gets or sets the lot number.
        /// </summary>
        [DataMember]
        public string LotNumber { get; set; }

        /// <summary>
        /// Gets or sets the postal delivery number.
        /// </summary>
        [DataMember]
        public string PostalDeliveryNumber { get; set; }

        /// <summary>
        /// Gets or sets the postal delivery type.
        /// </summary>
        [DataMember]
        public string PostalDeliveryType { get; set; }

        /// <summary>
        /// Gets or sets the postcode.
        /// </summary>
        [DataMember]
        public string Postcode { get; set; }

        /// <summary>
        /// Gets or sets the site name.
        /// </summary>
        [DataMember]
        public string SiteName { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        [DataMember]
        public AustralianState State { get; set; }

        /// <summary>
        /// Gets or sets the street name.
        /// </summary>
        [DataMember]
        public string StreetName { get; set; }

        /// <summary>
        /// Gets or sets the street number.
        /// </summary>
        [DataMember]
        public string StreetNumber { get; set; }

        /// <summary>
        /// Gets or sets the street suffix type.
        /// </summary>
        [DataMember]
        public string StreetSuffixType { get; set; }

        /// <summary>
        /// Gets or sets the street type.
        /// </summary>
        [DataMember]
        public string StreetType { get; set; }

        /// <summary>
        /// Gets or sets the place name.
        /// </summary>
        [DataMember]
        public string PlaceName { get; set; }

        /// <summary>
        /// Gets or sets the unit number.
        /// </summary>
        [DataMember]
        public string UnitNumber { get; set; }

        /// <summary>
        /// Gets or sets the unit type.
        /// </summary>
        [DataMember]
        public string UnitType { get; set; }
    }
}
