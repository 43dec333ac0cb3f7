/*
 * Carries the descriptive fields of an imaging report: its times, accession number, description,
 * coded status and document id and link. The times are strings, not DateTime, so no parsing
 * happens at this layer.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class DiagnosticReportInformationDT
    {
        [DataMember]
        public string CDAeffectiveTime { get; set; }

        [DataMember]
        public string DateTimeReportAuthored { get; set; }

        [DataMember]
        public string DateTimeAuthorisation { get; set; }

        [DataMember]
        public string AccessionNumber { get; set; }

        [DataMember]
        public string ReportDescription { get; set; }

        /// <summary>
        /// Not created here, so it stays null until assigned, unlike the status in
        /// PathologyReportInformationDT.
        /// </summary>
        [DataMember]
        public CodedType ReportStatus { get; set; }

        [DataMember]
        public string DocumentId { get; set; }

        [DataMember]
        public string DocumentLink { get; set; }

    }
}
