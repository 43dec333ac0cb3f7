using System.ServiceModel.Channels;

namespace HIPS.P2P.Resource.Neps.Utility
{
    /// <summary>
    /// Custom-binding element that puts NepsEncoder between the transport and the channels above
    /// it.
    /// </summary>
    public class NepsEncodingBindingElement : MessageEncodingBindingElement
    {
        /// <summary>
        /// Uses MessageVersion.Default unless configuration or code sets it.
        /// </summary>
        MessageVersion messageVersion = MessageVersion.Default;

        public override MessageVersion MessageVersion
        {
            get
            {
                return this.messageVersion;
            }
            set
            {
                this.messageVersion = value;
            }
        }

        /// <summary>
        /// Each factory captures the message version current at creation time.
        /// </summary>
        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            return new NepsEncoderFactory(this.messageVersion);
        }

        // This encoder can be used on the client or service side
        public override BindingElement Clone()
        {
            return this;
        }

        // This encoder is a wrapper encoder and 
        // as such returns the inner channel to build on.
        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            // The transport looks up the encoding element in BindingParameters. Without this, it
            // falls back to its default text encoder.
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelFactory<TChannel>();
        }

        // This encoder is a wrapper encoder and 
        // as such returns the inner channel to build on.
        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(
            BindingContext context)
        {
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelListener<TChannel>();
        }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            return context.CanBuildInnerChannelFactory<TChannel>();
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            return context.CanBuildInnerChannelListener<TChannel>();
        }
    }
}
