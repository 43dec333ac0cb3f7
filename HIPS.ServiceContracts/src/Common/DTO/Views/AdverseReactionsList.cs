/*
 * Pairs the list of AdverseReaction entries with an InformationAvailableDT recording whether
 * information was available for it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class AdverseReactionsList
    {
        [DataMember]
        public List<AdverseReaction> AdverseReactions { get; set; }

        [DataMember]
        public InformationAvailableDT InformationAvailable { get; set; }
    }
}
