using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using HIPS.HpiiSchemas.Enumerators;
using torvirix.mcaR50.ProviderSearchForProviderIndividual;

namespace HIPS.HpiiSchemas
{
    /// <summary>
    /// The answer to an HPI-I search: the outcome, the provider found and the HI Service's own
    /// messages.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HpiiQueryResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HpiiQueryResponse"/> class with a
        /// successful outcome and no provider.
        /// </summary>
        public HpiiQueryResponse()
        {
            HipsResponse = new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Gets or sets the outcome of the search.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        [DataMember]
        public string HpiiNumber { get; set; }

        [DataMember]
        public HpiiStatus HpiiStatus { get; set; }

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

        [DataMember]
        public AustralianAddress AustralianAddress { get; set; }

        [DataMember]
        public InternationalAddress InternationalAddress { get; set; }

        /// <summary>
        /// Gets or sets the messages the HI Service returned with its answer; null when it gave
        /// none.
        /// </summary>
        [DataMember]
        public ServiceMessagesType ServiceMessagesType { get; set; }
    }
}
