using System.Collections.Generic;

namespace HIPS.HL7.Common.SegmentGroup
{
    /// <summary>
    /// The results of one patient in a result message (the patient result group of ORU^R01): the
    /// observation requests that follow the patient's PID segment.
    /// </summary>
    public class OrderGroup
    {
        private readonly List<ObservationGroup> observations = new List<ObservationGroup>();

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderGroup"/> class.
        /// </summary>
        internal OrderGroup()
        {
        }

        /// <summary>
        /// Gets the observation requests with their results, in the order of the message.
        /// </summary>
        public ObservationGroup[] Observation
        {
            get { return observations.ToArray(); }
        }

        /// <summary>
        /// Adds an observation request that follows in the message.
        /// </summary>
        internal void Add(ObservationGroup observation)
        {
            observations.Add(observation);
        }
    }
}
