/*
 * Pairs a coded anatomical region with the locations inside it; the constructor starts with an
 * empty CodedType and an empty list, so callers can add AnatomicalLocation entries at once.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    public class AnatomicalSiteDetails
    {
        public AnatomicalSiteDetails()
        {
            AnatomicalRegion = new CodedType();
            AnatomicalLocation = new List<AnatomicalLocation>();
        }

        [DataMember]
        public CodedType AnatomicalRegion { get; set; }

        [DataMember]
        public List<AnatomicalLocation> AnatomicalLocation { get; set; }
    }
}
