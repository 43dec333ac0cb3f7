/*
 * Builds one NepsEncoder for the given version and returns that same instance from every Encoder
 * access. MessageVersion is read from the encoder, which reports its inner text encoder's version.
 */
using System.ServiceModel.Channels;

namespace HIPS.P2P.Resource.Neps.Utility
{
    public class NepsEncoderFactory : MessageEncoderFactory
    {
        private MessageVersion messageVersion;
        private NepsEncoder encoder;

        public NepsEncoderFactory(MessageVersion messageVersion)
        {
            this.messageVersion = messageVersion;
            this.encoder = new NepsEncoder(messageVersion);
        }

        public override MessageEncoder Encoder
        {
            get { return this.encoder; }
        }

        public override MessageVersion MessageVersion
        {
            get { return this.encoder.MessageVersion; }
        }
    }

}
