/*
 * Assembles the health record overview: metadata about the individual and record state, new and
 * recent document lists, extra links and the shared health summary. Without a constructor, each
 * member is null until set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract(Namespace = "http://torvirix.hips/2014/03")]
    public class HealthRecordOverview
    {
        [DataMember]
        public ViewMetaData ViewMetaData { get; set; }

        [DataMember]
        public NewDocuments NewDocuments { get; set; }

        [DataMember]
        public RecentDocuments RecentDocuments { get; set; }

        [DataMember]
        public List<Link> OtherLinks { get; set; }

        [DataMember]
        public SharedHealthSummary SharedHealthSummary { get; set; }
    }
}
