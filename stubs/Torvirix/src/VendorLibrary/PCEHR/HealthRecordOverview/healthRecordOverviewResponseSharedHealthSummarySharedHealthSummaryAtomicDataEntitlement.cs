// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataEntitlement type of
// the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// An entitlement of the individual.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataEntitlement
    {
        /// <summary>
        /// Gets or sets the number of the entitlement.
        /// </summary>
        public string entitlementNumberId { get; set; }

        /// <summary>
        /// Gets or sets the kind of entitlement.
        /// </summary>
        public CodedType entitlementType { get; set; }

        /// <summary>
        /// Gets or sets when the entitlement is in force.
        /// </summary>
        public timeStampDT entitlementEffectiveTime { get; set; }
    }
}
