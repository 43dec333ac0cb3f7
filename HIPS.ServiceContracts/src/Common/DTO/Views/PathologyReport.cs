/*
 * Models a pathology report view: the time it became available, report details, document author,
 * reporting pathologist, test requester and a list of test results. The constructor builds each
 * nested object and an empty results list, so mappers can fill fields at once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract(Namespace = "http://torvirix.hips/2014/03")]
    public class PathologyReport
    {
        public PathologyReport()
        {
            ReportInformation = new PathologyReportInformationDT();
            ClinicalDocumentAuthor = new ProviderInformationDT();
            // A distinct instance from ClinicalDocumentAuthor, so filling one leaves the other
            // untouched unless a caller assigns one object to both.
            ReportingPathologistInformation = new ProviderInformationDT();
            TestRequesterInformation = new RequesterInformationDT();
            TestResults = new List<PathologyTestReport>();
        }

        [DataMember]
        public DateTime DateAvailableToConsumer { get; set; }

        [DataMember]
        public PathologyReportInformationDT ReportInformation { get; set; }

        [DataMember]
        public ProviderInformationDT ClinicalDocumentAuthor { get; set; }

        [DataMember]
        public ProviderInformationDT ReportingPathologistInformation { get; set; }

        [DataMember]
        public RequesterInformationDT TestRequesterInformation { get; set; }

        [DataMember]
        public List<PathologyTestReport> TestResults { get; set; }
    }
}
