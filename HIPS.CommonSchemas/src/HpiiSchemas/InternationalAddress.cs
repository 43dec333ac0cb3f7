using System;
using System.Runtime.Serialization;
using torvirix.mcaR50.ProviderSearchForProviderIndividual;

namespace HIPS.HpiiSchemas
{
    /// <summary>
    /// An address outside Australia of a provider, as sent to and returned by the HI Service
    /// HPI-I searches.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InternationalAddress
    {
        [DataMember]
        public string InternationalAddressLine { get; set; }

        [DataMember]
        public string InternationalStateProvince { get; set; }

        [DataMember]
        public string InternationalPostcode { get; set; }

        /// <summary>
        /// Gets or sets the country; null when not given.
        /// </summary>
        [DataMember]
        public CountryType? Country { get; set; }
    }
}
