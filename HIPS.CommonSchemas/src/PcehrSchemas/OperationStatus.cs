using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The queued PCEHR operations of one patient's episode.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OperationStatus
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the queued operations of the episode, in the order they were queued.
        /// </summary>
        [DataMember]
        public List<PcehrMessageQueue> QueuedOperations { get; set; }
    }
}
