/*
 * Records one procedure with a coded title, onset and resolution TimeStampDT values and a comment,
 * matching ProblemAndDiagnosis and OtherMedicalHistory field for field.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class Procedure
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
