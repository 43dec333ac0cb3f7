/*
 * Holds a message payload as raw bytes.
 */
namespace HIPS.P2P.Common.Model
{
    public class MessageContent
    {
        public byte[] Payload { get; set; }
    }
}
