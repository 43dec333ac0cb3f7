using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    /// <summary>
    /// The state of a patient's PCEHR as a view's metadata gives it.
    /// </summary>
    [DataContract]
    public class RecordStatus
    {
        /// <summary>
        /// Gets or sets the state of the record.
        /// </summary>
        [DataMember]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the description of the state.
        /// </summary>
        [DataMember]
        public string StatusDescription { get; set; }
    }
}
