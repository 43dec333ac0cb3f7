/*
 * Describes one medicine by coded title, a free-text dose, and a list of MedicineDescription
 * entries carrying indication and comment.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class Medicine
    {
        [DataMember]
        public CodedType MedicineTitle { get; set; }

        [DataMember]
        public string MedicineDose { get; set; }

        [DataMember]
        public List<MedicineDescription> MedicineDescriptions { get; set; }
    }
}
