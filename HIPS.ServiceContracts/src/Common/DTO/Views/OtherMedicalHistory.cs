/*
 * Records one other medical history item: coded title, onset and resolution as TimeStampDT values,
 * and a free-text comment.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class OtherMedicalHistory
    {
        [DataMember]
        public CodedType Title { get; set; }

        [DataMember]
        public TimeStampDT DateOfOnset { get; set; }

        [DataMember]
        public TimeStampDT DateOfResolution { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
