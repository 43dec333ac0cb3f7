using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Pcehr
{
    /// <summary>
    /// A pathology test result as the PCEHR pathology report view shows it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PathologyTestView
    {
        /// <summary>
        /// Gets or sets when the specimen was collected.
        /// </summary>
        [DataMember]
        public DateTime SpecimenCollectionDate { get; set; }
    }
}
