/*
 * Lists recent documents with an availability flag, using the same DocumentDT entries as
 * NewDocuments but capitalised member names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class RecentDocuments
    {
        [DataMember]
        public List<DocumentDT> Document { get; set; }

        [DataMember]
        public bool InformationAvailable { get; set; }
    }
}
