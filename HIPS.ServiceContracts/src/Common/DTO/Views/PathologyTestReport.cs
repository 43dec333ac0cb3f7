/*
 * Describes one pathology test result by specimen collection time and three codes for discipline,
 * test name and overall status; none are created here, so the codes start null.
 */
using System;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract(Namespace = "http://torvirix.hips/2014/03")]
    public class PathologyTestReport
    {
        [DataMember]
        public DateTime SpecimenCollectionDate { get; set; }

        [DataMember]
        public CodedType PathologyDiscipline { get; set; }

        [DataMember]
        public CodedType TestResultName { get; set; }

        [DataMember]
        public CodedType OverallTestResultStatus { get; set; }
    }
}
