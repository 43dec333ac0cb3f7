// Stand-in for the MDM library: the segments of an HL7 v2 MDM^T02 (original document notification
// and content) message.
namespace MDM.Model.HL7Model
{
    /// <summary>
    /// An MDM^T02 message: MSH, EVN, PID, PV1, TXA and the OBX that carries the document.
    /// </summary>
    public class HL7Model
    {
        /// <summary>The message header.</summary>
        public MSH MSH { get; set; }

        /// <summary>The event; when absent the event is recorded at the message time.</summary>
        public EVN EVN { get; set; }

        /// <summary>The patient.</summary>
        public PID PID { get; set; }

        /// <summary>The patient visit; when absent the patient class is "not applicable".</summary>
        public PV1 PV1 { get; set; }

        /// <summary>The document notification.</summary>
        public TXA TXA { get; set; }

        /// <summary>The observation that carries the document.</summary>
        public OBX OBX { get; set; }
    }
}
