using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using torvirix.mcaR50.ProviderSearchForProviderIndividual;

namespace HIPS.HpiiSchemas
{
    /// <summary>
    /// The results of a batch of HPI-I searches: the outcome and one response per query.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HpiiBatchAsyncRetrieveResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HpiiBatchAsyncRetrieveResponse"/> class
        /// with a successful outcome and no results.
        /// </summary>
        public HpiiBatchAsyncRetrieveResponse()
        {
            HipsResponse = new HipsResponse(HipsResponseIndicator.Success);
            HpiiBatchQueryResponses = new List<HpiiBatchQueryResponse>();
        }

        /// <summary>
        /// Gets or sets the outcome of the retrieval.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the identifier the HI Service gave the batch.
        /// </summary>
        [DataMember]
        public string BatchIdentifier { get; set; }

        [DataMember]
        public List<HpiiBatchQueryResponse> HpiiBatchQueryResponses { get; set; }

        /// <summary>
        /// Gets or sets the messages the HI Service returned; null when it gave none.
        /// </summary>
        [DataMember]
        public ServiceMessagesType ServiceMessagesType { get; set; }
    }
}
