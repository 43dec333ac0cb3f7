/*
 * Records one immunisation as a TimeStampDT date, a coded title and an int sequence number that is
 * 0 when unset.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class Immunisation
    {
        [DataMember]
        public TimeStampDT ImmunisationDate { get; set; }

        [DataMember]
        public CodedType ImmunisationTitle { get; set; }

        [DataMember]
        public int ImmunisationSequenceNumber { get; set; }
    }
}
