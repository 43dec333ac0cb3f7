using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// The answer to a request for a view of a patient's PCEHR: the outcome and the view as the
    /// PCEHR returned it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ViewResponseBase
    {
        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the content of the view.
        /// </summary>
        [DataMember]
        public byte[] Document { get; set; }
    }
}
