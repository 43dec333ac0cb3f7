/*
 * Pairs the Immunisation list with an InformationAvailableDT recording whether information was
 * available for it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class ImmunisationList
    {
        [DataMember]
        public List<Immunisation> Immunisation { get; set; }

        [DataMember]
        public InformationAvailableDT InformationAvailable { get; set; }
    }
}
