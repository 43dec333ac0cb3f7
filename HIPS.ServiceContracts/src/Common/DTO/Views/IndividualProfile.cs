/*
 * Identifies the individual a view belongs to by IhiNumber and IndividualTypeSupp demographics,
 * with indigenous and VeteranAndAdf status held as plain strings.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    public class IndividualProfile
    {
        [DataMember]
        public string IhiNumber { get; set; }

        [DataMember]
        public IndividualTypeSupp Individual { get; set; }

        [DataMember]
        public string IndigenousStatus { get; set; }

        [DataMember]
        public string VeteranAndAdfStatus { get; set; }
    }
}
