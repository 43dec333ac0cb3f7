using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    /// <summary>
    /// Plain type; its properties are serialized without regard to [DataMember].
    /// </summary>
    public class ViewMetaData
    {
        [DataMember]
        public IndividualProfile IndividualProfile { get; set; }

        /// <summary>
        /// Gets or sets the state of the record, as the login access view gives it.
        /// </summary>
        [DataMember]
        public RecordStatus RecordStatus { get; set; }
    }
}
