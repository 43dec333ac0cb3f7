/*
 * Wraps the shared health summary data with an availability flag; the data starts null until set.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class SharedHealthSummary
    {
        [DataMember]
        public SharedHealthSummaryAtomicData SharedHealthSummaryAtomicData { get; set; }

        [DataMember]
        public bool InformationAvailable { get; set; }
    }
}
