/*
 * Describes one adverse reaction in coded form: a single cause and type, plus a list of
 * manifestations, each a CodedType.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class AdverseReaction
    {
        [DataMember]
        public CodedType AdverseReactionCause { get; set; }

        [DataMember]
        public List<CodedType> AdverseReactionManifestation { get; set; }

        [DataMember]
        public CodedType AdverseReactionType { get; set; }
    }
}
