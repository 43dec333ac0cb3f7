using System.Collections.Generic;
using HIPS.HL7.Common.Segment;

namespace HIPS.HL7.Common.SegmentGroup
{
    /// <summary>
    /// One observation request of a result message: its OBR segment and the OBX segments that
    /// follow it.
    /// </summary>
    public class ObservationGroup
    {
        private readonly List<OBX> results = new List<OBX>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ObservationGroup"/> class.
        /// </summary>
        /// <param name="observationsReportId">The observation request.</param>
        internal ObservationGroup(OBR observationsReportId)
        {
            ObservationsReportID = observationsReportId;
        }

        /// <summary>
        /// Gets the observation request (OBR).
        /// </summary>
        public OBR ObservationsReportID { get; private set; }

        /// <summary>
        /// Gets the results of the request (OBX), in the order of the message.
        /// </summary>
        public OBX[] Result
        {
            get { return results.ToArray(); }
        }

        /// <summary>
        /// Adds a result that follows the request in the message.
        /// </summary>
        internal void Add(OBX result)
        {
            results.Add(result);
        }
    }
}
