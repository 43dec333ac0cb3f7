using System;
using System.Runtime.Serialization;
using torvirix.mcaR50.ProviderSearchForProviderIndividual;

namespace HIPS.HpiiSchemas
{
    /// <summary>
    /// A search of the HI Service for a provider by HPI-I number or registration id (AHPRA),
    /// together with the family name (and optionally other details) the provider must match.
    /// Exactly one of <see cref="HpiiNumber"/> and <see cref="RegistrationId"/> is given.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HpiiIdentifierQuery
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
        public string HpiiNumber { get; set; }

        [DataMember]
        public string RegistrationId { get; set; }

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
        public StateType? State { get; set; }

        [DataMember]
        public string PostCode { get; set; }
    }
}
