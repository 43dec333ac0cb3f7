// Stand-in for the Torvirix vendor library (PCEHR): the providerInformationDT type of the
// PathologyReportView interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.PathologyReportView
{
    /// <summary>
    /// The healthcare provider who wrote a report, and the organisation.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/pathologyReport/1.0")]
    public class providerInformationDT
    {
        /// <summary>
        /// Gets or sets the name of the organisation.
        /// </summary>
        public string healthcareProviderOrganisationName { get; set; }

        /// <summary>
        /// Gets or sets the HPI-O of the organisation.
        /// </summary>
        public string healthcareProviderOrganisationIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the provider.
        /// </summary>
        public nameTypeDT healthcareProviderName { get; set; }

        /// <summary>
        /// Gets or sets the HPI-I of the provider.
        /// </summary>
        public string healthcareProviderIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the role of the provider.
        /// </summary>
        public string healthcareProviderRole { get; set; }
    }
}
