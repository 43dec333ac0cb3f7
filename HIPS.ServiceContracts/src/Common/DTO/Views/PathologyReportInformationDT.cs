/*
 * Carries pathology report details: three times as DateTime, the pathologist's local report id,
 * report name, coded status, and document id and link.
 */
using System;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class PathologyReportInformationDT
    {
        /// <summary>
        /// Only ReportStatus is created here; the DateTime members start at DateTime.MinValue and
        /// the strings at null.
        /// </summary>
        public PathologyReportInformationDT()
        {
            ReportStatus = new CodedType();
        }

        [DataMember]
        public DateTime CDAeffectiveTime { get; set; }

        [DataMember]
        public DateTime DateTimeReportAuthored { get; set; }

        [DataMember]
        public DateTime DateTimeAuthorisation { get; set; }

        [DataMember]
        public string PathologistLocalReportId { get; set; }

        [DataMember]
        public string ReportName { get; set; }

        [DataMember]
        public CodedType ReportStatus { get; set; }

        [DataMember]
        public string DocumentID { get; set; }

        [DataMember]
        public string DocumentLink { get; set; }
    }
}
