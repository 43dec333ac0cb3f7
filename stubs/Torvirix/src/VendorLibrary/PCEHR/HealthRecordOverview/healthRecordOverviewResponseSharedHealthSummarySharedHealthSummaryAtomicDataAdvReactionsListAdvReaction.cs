// Stand-in for the Torvirix vendor library (PCEHR): the
// healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataAdvReactionsListAdvReaction
// type of the HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// An adverse reaction of the individual.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataAdvReactionsListAdvReaction
    {
        /// <summary>
        /// Gets or sets the substance or agent that caused it.
        /// </summary>
        public CodedType advReactionCause { get; set; }

        /// <summary>
        /// Gets or sets how it showed.
        /// </summary>
        [XmlElement]
        public CodedType[] advReactionManifestation { get; set; }

        /// <summary>
        /// Gets or sets the kind of reaction.
        /// </summary>
        public CodedType advReactionType { get; set; }
    }
}
