using System;
using System.Runtime.Serialization;

namespace HIPS.HpiiSchemas
{
    /// <summary>
    /// The response to one query of a batch, with the caller's identifier of that query.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HpiiBatchQueryResponse
    {
        /// <summary>
        /// Gets or sets the caller's identifier of the query.
        /// </summary>
        [DataMember]
        public string RequestIdentifier { get; set; }

        [DataMember]
        public HpiiQueryResponse HpiiQueryResponse { get; set; }
    }
}
