using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.HpiiSchemas
{
    /// <summary>
    /// A batch of HPI-I searches submitted to the HI Service to be run asynchronously; the results
    /// are retrieved later with the batch identifier the submission returns.
    /// </summary>
    [Serializable]
    [DataContract]
    public class HpiiBatchAsyncSubmitRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HpiiBatchAsyncSubmitRequest"/> class with
        /// no queries.
        /// </summary>
        public HpiiBatchAsyncSubmitRequest()
        {
            HpiiIdentifierQueries = new List<HpiiIdentifierQuery>();
            HpiiDemographicQueries = new List<HpiiDemographicQuery>();
        }

        /// <summary>
        /// Gets or sets the HPI-O of the organisation making the searches.
        /// </summary>
        [DataMember]
        public string HpioNumber { get; set; }

        [DataMember]
        public List<HpiiIdentifierQuery> HpiiIdentifierQueries { get; set; }

        [DataMember]
        public List<HpiiDemographicQuery> HpiiDemographicQueries { get; set; }
    }
}
