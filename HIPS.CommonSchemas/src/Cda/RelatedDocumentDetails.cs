using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// Details of a report that relate it to the results it gives.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RelatedDocumentDetails
    {
        /// <summary>
        /// Gets or sets the overall HL7 result status of the report: P (preliminary), C (corrected)
        /// or F (final).
        /// </summary>
        [DataMember]
        public string ResultStatus { get; set; }
    }
}
