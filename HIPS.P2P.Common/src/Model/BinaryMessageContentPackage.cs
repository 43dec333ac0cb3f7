/*
 * Wraps raw message content together with the payload scheme, given as a string.
 */
namespace HIPS.P2P.Common.Model
{
    public class BinaryMessageContentPackage : MessageContentPackageBase
    {
        public string PayloadScheme { get; set; }

        public MessageContent Content { get; set; }
    }
}
