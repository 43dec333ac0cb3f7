// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicData type of the
// HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// The data of a shared health summary.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicData
    {
        /// <summary>
        /// Gets or sets when the summary took effect (an XML date-time).
        /// </summary>
        public string documentDate { get; set; }

        /// <summary>
        /// Gets or sets the title of the summary's document.
        /// </summary>
        public string cdaDocumentTitle { get; set; }

        /// <summary>
        /// Gets or sets the name of the author.
        /// </summary>
        public nameTypeDT shsAuthorName { get; set; }

        /// <summary>
        /// Gets or sets the HPI-I of the author.
        /// </summary>
        public string shsAuthorId { get; set; }

        /// <summary>
        /// Gets or sets the occupation of the author.
        /// </summary>
        public CodedType shsAuthorDesignation { get; set; }

        /// <summary>
        /// Gets or sets the name of the author's organisation.
        /// </summary>
        public string shsAuthorOrgName { get; set; }

        /// <summary>
        /// Gets or sets the HPI-O of the author's organisation.
        /// </summary>
        public string shsAuthorOrgId { get; set; }

        /// <summary>
        /// Gets or sets the address of the author's organisation.
        /// </summary>
        public addressTypeDT shsAuthorOrgAddress { get; set; }

        /// <summary>
        /// Gets or sets the contact details of the author's organisation.
        /// </summary>
        [XmlElement]
        public contactDetailsDT[] shsAuthorOrgContactDetails { get; set; }

        /// <summary>
        /// Gets or sets the address of the author.
        /// </summary>
        public addressTypeDT shsAuthorAddress { get; set; }

        /// <summary>
        /// Gets or sets the contact details of the author.
        /// </summary>
        [XmlElement]
        public contactDetailsDT[] shsAuthorContactDetails { get; set; }

        /// <summary>
        /// Gets or sets the qualifications of the author.
        /// </summary>
        public CodedType shsAuthorQualifications { get; set; }

        /// <summary>
        /// Gets or sets the individual's entitlements, such as a Medicare or DVA number.
        /// </summary>
        [XmlElement("entitlement")]
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataEntitlement[] entitlements { get; set; }

        /// <summary>
        /// Gets or sets the individual's medicines.
        /// </summary>
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedicinesList medicinesList { get; set; }

        /// <summary>
        /// Gets or sets the individual's adverse reactions.
        /// </summary>
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataAdvReactionsList advReactionsList { get; set; }

        /// <summary>
        /// Gets or sets the individual's immunisations.
        /// </summary>
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataImmunisationList immunisationList { get; set; }

        /// <summary>
        /// Gets or sets the individual's medical history.
        /// </summary>
        public healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryList medHistoryList { get; set; }
    }
}
