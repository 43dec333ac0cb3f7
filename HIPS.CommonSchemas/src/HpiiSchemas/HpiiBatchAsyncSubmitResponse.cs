using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using torvirix.mcaR50.ProviderSearchForProviderIndividual;

namespace HIPS.HpiiSchemas
{
    /// <summary>
    /// The answer to a batch submission: the outcome and the identifier to retrieve the results
    /// by.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HpiiBatchAsyncSubmitResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HpiiBatchAsyncSubmitResponse"/> class with
        /// a successful outcome.
        /// </summary>
        public HpiiBatchAsyncSubmitResponse()
        {
            HipsResponse = new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Gets or sets the outcome of the submission.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the identifier the HI Service gave the batch.
        /// </summary>
        [DataMember]
        public string BatchIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the messages the HI Service returned; null when it gave none.
        /// </summary>
        [DataMember]
        public ServiceMessagesType ServiceMessagesType { get; set; }
    }
}
