using System;
using System.Runtime.Serialization;

namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// A diagnostic imaging examination result: the result, the procedure, modality and anatomical
    /// site, and when the image was taken.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ImagingExamResult
    {
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        [DataMember]
        public TestResult TestResult { get; set; }

        /// <summary>
        /// Gets or sets when the image was taken.
        /// </summary>
        [DataMember]
        public DateTime ImageDateTime { get; set; }

        /// <summary>
        /// Gets or sets the examination procedure.
        /// </summary>
        [DataMember]
        public string Procedure { get; set; }

        /// <summary>
        /// Gets or sets the code of the imaging modality.
        /// </summary>
        [DataMember]
        public string Modality { get; set; }

        /// <summary>
        /// Gets or sets the anatomical site examined; null when not given.
        /// </summary>
        [DataMember]
        public string AnatomicalSite { get; set; }
    }
}
