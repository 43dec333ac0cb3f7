using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas.Cda.ParticipatingIndividual;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// The order (request) a pathology or diagnostic imaging report answers.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OrderDetails
    {
        /// <summary>
        /// Gets or sets the provider who made the request.
        /// </summary>
        [DataMember]
        public ParticipatingProvider Requester { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the order (the placer order number).
        /// </summary>
        [DataMember]
        public string OrderIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the names of the pathology tests requested.
        /// </summary>
        [DataMember]
        public string PathologyRequestedTestName { get; set; }

        /// <summary>
        /// Gets or sets the accession number of a diagnostic imaging examination.
        /// </summary>
        [DataMember]
        public string DiagnosticImagingAccessionNumber { get; set; }
    }
}
