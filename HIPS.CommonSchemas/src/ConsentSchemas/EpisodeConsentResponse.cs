using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.ConsentSchemas
{
    /// <summary>
    /// The answer to a request for the upload consent of an episode: the outcome and the consent
    /// status.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EpisodeConsentResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EpisodeConsentResponse"/> class with a
        /// successful outcome and an unknown consent status.
        /// </summary>
        public EpisodeConsentResponse()
        {
            Response = new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse Response { get; set; }

        /// <summary>
        /// Gets or sets the consent status of the episode.
        /// </summary>
        [DataMember]
        public EpisodeConsentStatus ConsentStatus { get; set; }
    }
}
