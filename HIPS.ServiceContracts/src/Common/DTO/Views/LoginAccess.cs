using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    /// <summary>
    /// The login access view of a patient's PCEHR: whether the record may be opened, the state of
    /// the record and of the view.
    /// </summary>
    [DataContract]
    public class LoginAccess
    {
        /// <summary>
        /// Gets or sets whether access to the record is granted.
        /// </summary>
        [DataMember]
        public bool AccessFlag { get; set; }

        /// <summary>
        /// Gets or sets the metadata of the view.
        /// </summary>
        [DataMember]
        public ViewMetaData ViewMetadata { get; set; }

        /// <summary>
        /// Gets or sets the state of the view.
        /// </summary>
        [DataMember]
        public ViewStatus ViewStatus { get; set; }
    }
}
