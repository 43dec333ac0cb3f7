/*
 * Combines three encoders so one binding can read UTF-8 text, MTOM and ISO-8859-1 SOAP replies.
 * Each read goes to the first of text, MTOM and IsoEncoder that accepts the content type, and an
 * unmatched type throws ArgumentException. All writes, and the ContentType, MediaType and
 * MessageVersion reported to the channel, come from the UTF-8 text encoder, so requests are never
 * written as MTOM or ISO-8859-1. NepsEncoderFactory creates it from the version set on
 * NepsEncodingBindingElement.
 */
using System;
using System.IO;
using System.ServiceModel.Channels;
using System.Text;

namespace HIPS.P2P.Resource.Neps.Utility
{
    public class NepsEncoder : MessageEncoder
    {
        private MessageEncoder textEncoder;
        private MessageEncoder mtomEncoder;
        private MessageEncoder iso_8859_1_Encoder;

        public NepsEncoder(MessageVersion messageVersion)
        {
            // All three inner encoders get the same MessageVersion, so replies in any format are
            // parsed against the same SOAP and addressing version.
            textEncoder = new TextMessageEncodingBindingElement(messageVersion, Encoding.UTF8)
                .CreateMessageEncoderFactory().Encoder;
            mtomEncoder = new MtomMessageEncodingBindingElement(messageVersion, Encoding.UTF8)
                .CreateMessageEncoderFactory().Encoder;
            iso_8859_1_Encoder = new IsoEncoder(messageVersion);
        }

        public override string ContentType
        {
            get { return textEncoder.ContentType; }
        }

        public override string MediaType
        {
            get { return textEncoder.MediaType; }
        }

        public override MessageVersion MessageVersion
        {
            get { return textEncoder.MessageVersion; }
        }

        public override bool IsContentTypeSupported(string contentType)
        {
            // True exactly for the types ReadMessage can dispatch without throwing.
            return textEncoder.IsContentTypeSupported(contentType)
                || mtomEncoder.IsContentTypeSupported(contentType)
                || iso_8859_1_Encoder.IsContentTypeSupported(contentType);
        }

        public override T GetProperty<T>()
        {
            // Takes the first non-null property from text, then MTOM, then ISO, and falls back to
            // the base class. T is a reference type here, so null means not available.
            T innerProperty = textEncoder.GetProperty<T>();

            if (innerProperty == null)
            {
                innerProperty = mtomEncoder.GetProperty<T>();
            }

            if (innerProperty == null)
            {
                innerProperty = iso_8859_1_Encoder.GetProperty<T>();
            }

            return innerProperty == null ? base.GetProperty<T>() : innerProperty;
        }

        public override global::System.ServiceModel.Channels.Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
        {
            // The order matters. IsoEncoder's buffered overload transcodes without checking the
            // type, so it must be reached only for types the text and MTOM encoders decline.
            if (textEncoder.IsContentTypeSupported(contentType))
            {
                return textEncoder.ReadMessage(buffer, bufferManager, contentType);
            }

            if (mtomEncoder.IsContentTypeSupported(contentType))
            {
                return mtomEncoder.ReadMessage(buffer, bufferManager, contentType);
            }

            if (iso_8859_1_Encoder.IsContentTypeSupported(contentType))
            {
                return iso_8859_1_Encoder.ReadMessage(buffer, bufferManager, contentType);
            }

            throw new ArgumentException("Unsupported content type: " + contentType, "contentType");
        }

        public override global::System.ServiceModel.Channels.Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
        {
            // Uses the same dispatch order as the buffered overload. IsoEncoder's stream overload
            // also rechecks its inner encoder before transcoding.
            if (textEncoder.IsContentTypeSupported(contentType))
            {
                return textEncoder.ReadMessage(stream, maxSizeOfHeaders, contentType);
            }

            if (mtomEncoder.IsContentTypeSupported(contentType))
            {
                return mtomEncoder.ReadMessage(stream, maxSizeOfHeaders, contentType);
            }

            if (iso_8859_1_Encoder.IsContentTypeSupported(contentType))
            {
                return iso_8859_1_Encoder.ReadMessage(stream, maxSizeOfHeaders, contentType);
            }

            throw new ArgumentException("Unsupported content type: " + contentType, "contentType");
        }

        public override ArraySegment<byte> WriteMessage(global::System.ServiceModel.Channels.Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
        {
            // Outgoing messages always use the UTF-8 text encoder, whichever encoder read the
            // reply.
            return this.textEncoder.WriteMessage(message, maxMessageSize, bufferManager, messageOffset);
        }

        public override void WriteMessage(global::System.ServiceModel.Channels.Message message, Stream stream)
        {
            this.textEncoder.WriteMessage(message, stream);
        }
    }
}
