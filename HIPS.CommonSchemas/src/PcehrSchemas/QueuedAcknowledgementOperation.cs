using System;
using System.Runtime.Serialization;

namespace HIPS.PcehrSchemas
{
    /// <summary>
    /// A queued request to send an acknowledgement for a submitted message (typically a clinical
    /// document) to the system that sent it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class QueuedAcknowledgementOperation
    {
    }
}
