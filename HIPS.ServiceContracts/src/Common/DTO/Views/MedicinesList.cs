/*
 * Pairs the Medicine list with an InformationAvailableDT recording whether information was
 * available.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class MedicinesList
    {
        [DataMember]
        public List<Medicine> Medicine { get; set; }

        [DataMember]
        public InformationAvailableDT InformationAvailable { get; set; }
    }
}
