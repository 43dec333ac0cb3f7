using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.PatientSchemas.Messages
{
    /// <summary>
    /// The answer to a request for a patient's episodes in a hospital: the outcome and the
    /// episodes.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PatientEpisodeListResponse
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the episodes; null when the request failed.
        /// </summary>
        [DataMember]
        public List<PatientEpisode> PatientEpisodes { get; set; }
    }
}
