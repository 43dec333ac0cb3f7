/*
 * Holds one indication and comment pair for a Medicine, both plain strings.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class MedicineDescription
    {
        [DataMember]
        public string Indication { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
