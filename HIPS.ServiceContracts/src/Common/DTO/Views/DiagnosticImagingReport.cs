/*
 * Models a diagnostic imaging report view: when it became available to the consumer, report
 * details, document author, requester and a list of examination results. The constructor creates
 * each nested object and an empty results list, so mappers can set members without null checks.
 * The class has an explicit contract namespace, unlike the contracts left on the default one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract(Namespace = "http://torvirix.hips/2014/03")]
    public class DiagnosticImagingReport
    {
        public DiagnosticImagingReport()
        {
            ReportInformation = new DiagnosticReportInformationDT();
            ClinicalDocumentAuthor = new ProviderInformationDT();
            ImagingRequesterInformation = new RequesterInformationDT();
            ImagingExaminationResult = new List<ImagingExaminationResult>();
        }

        /// <summary>
        /// DateTime is a value type, so if unset this serializes as DateTime.MinValue rather than
        /// being absent.
        /// </summary>
        [DataMember]
        public DateTime DateAvailableToConsumer { get; set; }

        [DataMember]
        public DiagnosticReportInformationDT ReportInformation { get; set; }

        [DataMember]
        public ProviderInformationDT ClinicalDocumentAuthor { get; set; }

        [DataMember]
        public RequesterInformationDT ImagingRequesterInformation { get; set; }

        [DataMember]
        public List<ImagingExaminationResult> ImagingExaminationResult { get; set; }
    }
}
