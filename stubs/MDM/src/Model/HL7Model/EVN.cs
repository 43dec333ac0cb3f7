// Stand-in for the MDM library: the HL7 v2 event type segment.
using System;

namespace MDM.Model.HL7Model
{
    /// <summary>
    /// The event (EVN); the event type is always T02.
    /// </summary>
    public class EVN
    {
        /// <summary>EVN-2, when the event was recorded; the message time when not given.</summary>
        public DateTime? RecordedDateTime { get; set; }
    }
}
