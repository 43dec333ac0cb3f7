/*
 * Gathers medical history as three lists, problems and diagnoses, procedures and other history,
 * each item with the same four fields, plus a list of InformationAvailableDT entries rather than
 * one.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class MedicalHistoryList
    {
        [DataMember]
        public List<ProblemAndDiagnosis> ProblemAndDiagnosis { get; set; }

        [DataMember]
        public List<Procedure> Procedure { get; set; }

        [DataMember]
        public List<OtherMedicalHistory> OtherMedicalHistory { get; set; }

        [DataMember]
        public List<InformationAvailableDT> InformationAvailable { get; set; }
    }
}
