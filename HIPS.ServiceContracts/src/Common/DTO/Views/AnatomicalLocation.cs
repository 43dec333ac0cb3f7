/*
 * Holds a location name and laterality as codes; the constructor fills both with empty CodedType
 * objects, so a new instance has no null codes.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    public class AnatomicalLocation
    {
        public AnatomicalLocation()
        {
            AnatomicalLocationName = new CodedType();
            Laterality = new CodedType();
        }

        [DataMember]
        public CodedType AnatomicalLocationName { get; set; }

        [DataMember]
        public CodedType Laterality { get; set; }
    }
}
