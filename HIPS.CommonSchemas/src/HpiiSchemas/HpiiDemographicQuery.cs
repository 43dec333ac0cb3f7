using System;
using System.Runtime.Serialization;
using torvirix.mcaR50.ProviderSearchForProviderIndividual;

namespace HIPS.HpiiSchemas
{
    /// <summary>
    /// A search of the HI Service for a provider's HPI-I by demographics: names, sex, date of birth
    /// and either an Australian or an international address.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HpiiDemographicQuery
    {
        /// <summary>
        /// Gets or sets the HPI-O of the organisation making the search.
        /// </summary>
        [DataMember]
        public string HpioNumber { get; set; }

        /// <summary>
        /// Gets or sets the caller's identifier of the query within a batch; the batch results
        /// carry it back.
        /// </summary>
        [DataMember]
        public string RequestIdentifier { get; set; }

        [DataMember]
        public string FamilyName { get; set; }

        [DataMember]
        public string[] GivenName { get; set; }

        [DataMember]
        public bool OnlyNameIndicator { get; set; }

        [DataMember]
        public DateTime? DateofBirth { get; set; }

        [DataMember]
        public SexType? Sex { get; set; }

        [DataMember]
        public AustralianAddress AustralianAddress { get; set; }

        [DataMember]
        public InternationalAddress InternationalAddress { get; set; }
    }
}
