using System;
using System.Runtime.Serialization;
using torvirix.mcaR50.ProviderSearchForProviderIndividual;

namespace HIPS.HpiiSchemas
{
    /// <summary>
    /// An Australian address of a provider, as sent to and returned by the HI Service HPI-I
    /// searches.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AustralianAddress
    {
        [DataMember]
        public string UnitType { get; set; }

        [DataMember]
        public string UnitNumber { get; set; }

        [DataMember]
        public string LevelType { get; set; }

        [DataMember]
        public string LevelNumber { get; set; }

        [DataMember]
        public string SiteName { get; set; }

        [DataMember]
        public string LotNumber { get; set; }

        [DataMember]
        public string PostalDeliveryType { get; set; }

        [DataMember]
        public string PostalDeliveryNumber { get; set; }

        [DataMember]
        public string StreetNumber { get; set; }

        [DataMember]
        public string StreetName { get; set; }

        [DataMember]
        public string StreetType { get; set; }

        [DataMember]
        public string StreetSuffixType { get; set; }

        /// <summary>
        /// Gets or sets the suburb (place name).
        /// </summary>
        [DataMember]
        public string Suburb { get; set; }

        /// <summary>
        /// Gets or sets the state; null when not given.
        /// </summary>
        [DataMember]
        public StateType? State { get; set; }

        [DataMember]
        public string PostCode { get; set; }
    }
}
