using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The queued PCEHR operations that a search of the queue found.
    /// </summary>
    [Serializable]
    [DataContract]
    public class QueuedOperationStatus
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the queued operations found, in the order they were queued.
        /// </summary>
        [DataMember]
        public List<PcehrMessageQueue> QueuedOperations { get; set; }
    }
}
