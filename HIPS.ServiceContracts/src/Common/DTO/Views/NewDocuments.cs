/*
 * Lists new documents with an availability flag; both members are lower-case, and so are their
 * serialized names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class NewDocuments
    {
        [DataMember]
        public List<DocumentDT> document { get; set; }

        [DataMember]
        public bool informationAvailable { get; set; }
    }
}
