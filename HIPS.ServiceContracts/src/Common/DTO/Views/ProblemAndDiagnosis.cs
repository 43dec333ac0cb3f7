/*
 * Records one problem or diagnosis with a coded title, onset and resolution TimeStampDT values and
 * a comment, the same shape as Procedure.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class ProblemAndDiagnosis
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
