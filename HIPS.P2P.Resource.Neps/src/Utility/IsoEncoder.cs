/*
 * Reads SOAP messages declared as ISO-8859-1 by transcoding them to UTF-8 and passing them to an
 * inner UTF-8 text encoder, which does the parsing. Writes go straight to that inner encoder, so
 * outgoing messages are always UTF-8. NepsEncoder uses it only after its text and MTOM encoders
 * decline a content type.
 */
using System;
using System.IO;
using System.ServiceModel.Channels;
using System.Text;

namespace HIPS.P2P.Resource.Neps.Utility
{
    public class IsoEncoder : MessageEncoder
    {

        private const string IsoType = "application/soap+xml;charset=ISO-8859-1";
        private const string Utf8Type = "application/soap+xml;charset=utf-8";
        private MessageEncoder textEncoder;

        public IsoEncoder(MessageVersion messageVersion)
        {
            this.textEncoder = new TextMessageEncodingBindingElement(messageVersion, Encoding.UTF8)
                .CreateMessageEncoderFactory().Encoder;
        }

        public override string ContentType
        {
            get { return textEncoder.ContentType; }
        }

        public override string MediaType
        {
            get { return "iso-8859-1"; }
        }

        public override MessageVersion MessageVersion
        {
            get { return textEncoder.MessageVersion; }
        }

        public override bool IsContentTypeSupported(string contentType)
        {
            if (base.IsContentTypeSupported(contentType))
            {
                return true;
            }

            // Apart from what the base class accepts, only the IsoType string matches, compared
            // whole and ignoring case.
            if (String.Equals(contentType, IsoType, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        public override T GetProperty<T>()
        {
            T innerProperty = textEncoder.GetProperty<T>();
            return innerProperty ?? base.GetProperty<T>();
        }

        public override global::System.ServiceModel.Channels.Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
        {
            // This overload transcodes without checking contentType. Each ISO-8859-1 byte decodes
            // to one char, but non-ASCII chars take two UTF-8 bytes (0xE9 becomes C3 A9), so
            // byteCount can exceed buffer.Count.
            var data = Encoding.GetEncoding("iso-8859-1").GetString(buffer.Array, buffer.Offset, buffer.Count);
            var utf8Encoding = Encoding.UTF8;
            var byteCount = utf8Encoding.GetByteCount(data);
            var buff = bufferManager.TakeBuffer(byteCount);

            // The pooled array may be longer than requested, so the segment is limited to
            // byteCount.
            var memBuffer = new ArraySegment<byte>(buff, 0, byteCount);
            utf8Encoding.GetBytes(data, 0, data.Length, memBuffer.Array, memBuffer.Offset);
            var message = this.textEncoder.ReadMessage(memBuffer, bufferManager, Utf8Type);

            // The incoming pooled buffer is no longer needed once transcoded, so it goes back to
            // the pool. The new buffer is the one handed to the inner encoder.
            bufferManager.ReturnBuffer(buffer.Array);
            return message;
        }

        public override global::System.ServiceModel.Channels.Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
        {
            // Content types the inner encoder already accepts are read unchanged.
            if (textEncoder.IsContentTypeSupported(contentType))
            {
                return textEncoder.ReadMessage(stream, maxSizeOfHeaders, contentType);
            }

            // The whole body is held in memory. Flush moves the writer's buffered bytes into ms,
            // and Seek rewinds it; without these the inner encoder would read nothing.
            var reader = new StreamReader(stream, Encoding.GetEncoding("iso-8859-1"));

            var ms = new MemoryStream();
            var sw = new StreamWriter(ms, Encoding.UTF8);
            sw.Write(reader.ReadToEnd());
            sw.Flush();
            ms.Seek(0, SeekOrigin.Begin);
            return this.textEncoder.ReadMessage(ms, maxSizeOfHeaders, Utf8Type);
        }

        public override ArraySegment<byte> WriteMessage(global::System.ServiceModel.Channels.Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
        {
            return this.textEncoder.WriteMessage(message, maxMessageSize, bufferManager, messageOffset);
        }

        public override void WriteMessage(global::System.ServiceModel.Channels.Message message, Stream stream)
        {
            this.textEncoder.WriteMessage(message, stream);
        }
    }
}
