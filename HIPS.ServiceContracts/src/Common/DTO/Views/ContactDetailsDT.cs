/*
 * Holds one contact entry as a Use label and its Value, both free strings.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class ContactDetailsDT
    {
        [DataMember]
        public string Use { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
