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
    }
}
