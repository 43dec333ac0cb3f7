// Stand-in for the MDM library: the HL7 v2 message header segment.
using System;

namespace MDM.Model.HL7Model
{
    /// <summary>
    /// The message header (MSH); the message type is always MDM^T02.
    /// </summary>
    public class MSH
    {
        /// <summary>MSH-3, the sending application.</summary>
        public HD SendingApplication { get; set; }

        /// <summary>MSH-4, the sending facility.</summary>
        public HD SendingFacility { get; set; }

        /// <summary>MSH-5, the receiving application.</summary>
        public HD ReceivingApplication { get; set; }

        /// <summary>MSH-6, the receiving facility.</summary>
        public HD ReceivingFacility { get; set; }

        /// <summary>MSH-7, when the message was made; now when not given.</summary>
        public DateTime? DateTimeOfMessage { get; set; }

        /// <summary>MSH-10, the message control ID.</summary>
        public string MessageControlId { get; set; }

        /// <summary>MSH-11, the processing ID; "P" (production) when not given.</summary>
        public string ProcessingId { get; set; }

        /// <summary>MSH-12, the HL7 version; "2.4" when not given.</summary>
        public string VersionId { get; set; }
    }
}
