using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    /// <summary>
    /// The state of a view as the PCEHR system gives it.
    /// </summary>
    [DataContract]
    public class ViewStatus
    {
        /// <summary>
        /// Gets or sets the code of the state.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the description of the state.
        /// </summary>
        [DataMember]
        public string Description { get; set; }
    }
}
