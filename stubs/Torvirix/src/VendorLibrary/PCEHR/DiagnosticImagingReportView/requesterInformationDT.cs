// Stand-in for the Torvirix vendor library (PCEHR): the requesterInformationDT type of the
// DiagnosticImagingReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DiagnosticImagingReportView
{
    /// <summary>
    /// The healthcare provider who asked for the test or examination.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/diagnosticImagingReport/1.0")]
    public class requesterInformationDT
    {
        /// <summary>
        /// Gets or sets the identifier of the request.
        /// </summary>
        public string imagingRequestId { get; set; }

        /// <summary>
        /// Gets or sets when the request was made.
        /// </summary>
        public string dateTimeRequested { get; set; }

        /// <summary>
        /// Gets or sets the name of the organisation of the provider.
        /// </summary>
        public string providerOrganisationName { get; set; }

        /// <summary>
        /// Gets or sets the HPI-O of the organisation of the provider.
        /// </summary>
        public string providerOrganisationIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the provider.
        /// </summary>
        public nameTypeDT providerName { get; set; }

        /// <summary>
        /// Gets or sets the HPI-I of the provider.
        /// </summary>
        public string providerIdentifier { get; set; }
    }
}
