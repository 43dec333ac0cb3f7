using System;
using System.Runtime.Serialization;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.IhiSchemas.Schemas
{
    /// <summary>
    /// The answer to a request for a patient's validated IHI while the patient is being registered
    /// or checked: the outcome, the IHI with its statuses and the names and sex it is registered
    /// with.
    /// </summary>
    [Serializable]
    [DataContract]
    public class IhiSearchResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IhiSearchResponse"/> class with a
        /// successful outcome and no IHI.
        /// </summary>
        public IhiSearchResponse()
        {
            HipsResponse = new HipsResponse(HipsResponseIndicator.Success);
        }

        /// <summary>
        /// Gets or sets the outcome of the request.
        /// </summary>
        [DataMember]
        public HipsResponse HipsResponse { get; set; }

        /// <summary>
        /// Gets or sets the IHI; null when none was found.
        /// </summary>
        [DataMember]
        public string Ihi { get; set; }

        /// <summary>
        /// Gets or sets the status of the IHI.
        /// </summary>
        [DataMember]
        public IhiStatus IhiStatus { get; set; }

        /// <summary>
        /// Gets or sets the record status of the IHI.
        /// </summary>
        [DataMember]
        public IhiRecordStatus IhiRecordStatus { get; set; }

        /// <summary>
        /// Gets or sets when the IHI was last validated with the HI Service.
        /// </summary>
        [DataMember]
        public DateTime? IhiLastValidated { get; set; }

        /// <summary>
        /// Gets or sets the patient's given names.
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the patient's family name.
        /// </summary>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the code of the patient's registered sex.
        /// </summary>
        [DataMember]
        public string SexCode { get; set; }

        /// <summary>
        /// Gets or sets the description of the patient's registered sex.
        /// </summary>
        [DataMember]
        public string SexDescription { get; set; }
    }
}
