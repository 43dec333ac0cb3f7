/*
 * Records one entitlement as a number, a coded type and an effective time held in a TimeStampDT.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class Entitlement
    {
        [DataMember]
        public string EntitlementNumberId { get; set; }

        [DataMember]
        public CodedType EntitlementType { get; set; }

        [DataMember]
        public TimeStampDT EntitlementEffectiveTime { get; set; }
    }
}
