using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// One queued PCEHR operation.
    /// </summary>
    [Serializable]
    [DataContract]
    public class IndividualOperationStatus
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the queued operation; null when it was not found.
        /// </summary>
        [DataMember]
        public PcehrMessageQueue QueuedOperation { get; set; }
    }
}
