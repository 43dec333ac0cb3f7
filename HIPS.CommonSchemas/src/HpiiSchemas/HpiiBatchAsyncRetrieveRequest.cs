using System;
using System.Runtime.Serialization;

namespace HIPS.HpiiSchemas
{
    /// <summary>
    /// A request for the results of a batch of HPI-I searches submitted earlier.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HpiiBatchAsyncRetrieveRequest
    {
        /// <summary>
        /// Gets or sets the HPI-O of the organisation that submitted the batch.
        /// </summary>
        [DataMember]
        public string HpioNumber { get; set; }

        /// <summary>
        /// Gets or sets the identifier the HI Service gave the batch.
        /// </summary>
        [DataMember]
        public string BatchIdentifier { get; set; }
    }
}
