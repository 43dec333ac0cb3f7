/*
 * Adds to the inherited CodedType members a boolean Value, a Flavor and a FlavorSpecified flag;
 * since the base is also a data contract, its code fields serialize with these.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class InformationAvailableDT : CodedType
    {
        [DataMember]
        public bool Value { get; set; }

        [DataMember]
        public bool FlavorSpecified { get; set; }

        [DataMember]
        public InformationAvailableDTFlavor Flavor { get; set; }
    }
}
