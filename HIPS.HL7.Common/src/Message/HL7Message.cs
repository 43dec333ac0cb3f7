using System;
using System.Collections.Generic;
using System.Text;
using HIPS.HL7.Common.Exceptions;
using HIPS.HL7.Common.Segment;

namespace HIPS.HL7.Common.Message
{
    /// <summary>
    /// An HL7 v2 message in its pipe-delimited (ER7) form: its segments in order, the typed ones
    /// and any others, which are kept so that the message is written back as it was read.
    /// </summary>
    public class HL7Message
    {
        private const string EmptyMessage = "The HL7 message is empty.";
        private const string NoMessageHeader = "The HL7 message does not start with a message header (MSH) segment.";
        private const string InvalidDelimiters = "The message header does not declare valid delimiters: MSH-1 must be one character and MSH-2 four (or five) different characters that are not letters, digits or white space.";
        private const string NoMessageType = "The message header has no message type (MSH-9).";
        private const string MissingSegment = "The {0} message has no {1} segment.";
        private const string AdtMessageCode = "ADT";
        private const string OruMessageCode = "ORU";

        private static readonly char[] LeadingFraming = { '\x0b', ' ', '\t', '\r', '\n' };
        private static readonly char[] TrailingFraming = { '\x1c', '\x0b', '\r', '\n' };
        private static readonly string[] SegmentTerminators = { "\r\n", "\n", "\r" };

        /// <summary>
        /// Initializes a new instance of the <see cref="HL7Message"/> class with no segments and
        /// the recommended delimiters.
        /// </summary>
        public HL7Message()
        {
            Segments = new List<HL7Segment>();
            Encoding = HL7Encoding.Default;
        }

        /// <summary>
        /// Gets the message header (MSH).
        /// </summary>
        public MSH MessageHeader
        {
            get { return First<MSH>(); }
        }

        /// <summary>
        /// Gets the type of the message as its header gives it (MSH-9): the message code and
        /// trigger event, for example ADT^A08.
        /// </summary>
        public string TypeName
        {
            get
            {
                var header = MessageHeader;
                var type = header == null ? null : header.MessageType;
                if (type == null)
                {
                    return null;
                }

                return type.triggerevent == null ? type.messagetype : type.messagetype + "^" + type.triggerevent;
            }
        }

        /// <summary>
        /// Gets the segments in the order of the message.
        /// </summary>
        internal List<HL7Segment> Segments { get; private set; }

        /// <summary>
        /// Gets or sets the delimiters the message is written with.
        /// </summary>
        internal HL7Encoding Encoding { get; set; }

        /// <summary>
        /// Reads a message. The delimiters are those its header declares; segments may end with a
        /// carriage return, a line feed or both, and minimal lower layer protocol framing around
        /// the message is ignored. The type of the message (MSH-9) decides the class returned: an
        /// ADT message is an <see cref="HL7GenericPasMessage"/>, an ORU message an
        /// <see cref="HL7GenericPathMessage"/> and any other an <see cref="HL7Message"/>.
        /// </summary>
        /// <param name="message">The message text.</param>
        /// <returns>The message read.</returns>
        /// <exception cref="HL7ParseException">The text is not a message that can be read, or
        /// lacks a segment its type needs.</exception>
        public static HL7Message Parse(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                throw new HL7ParseException(EmptyMessage);
            }

            var text = message.TrimStart(LeadingFraming).TrimEnd(TrailingFraming);
            if (!text.StartsWith("MSH", StringComparison.Ordinal))
            {
                throw new HL7ParseException(NoMessageHeader);
            }

            var encoding = ReadEncoding(text);
            var segments = new List<HL7Segment>();
            foreach (var line in text.Split(SegmentTerminators, StringSplitOptions.None))
            {
                if (line.Trim().Length > 0)
                {
                    segments.Add(HL7Segment.Parse(line, encoding));
                }
            }

            var type = ((MSH)segments[0]).MessageType;
            var messageCode = type == null ? null : type.messagetype;
            if (string.IsNullOrEmpty(messageCode))
            {
                throw new HL7ParseException(NoMessageType);
            }

            HL7Message result;
            switch (messageCode)
            {
                case AdtMessageCode:
                    result = new HL7GenericPasMessage();
                    break;
                case OruMessageCode:
                    result = new HL7GenericPathMessage();
                    break;
                default:
                    result = new HL7Message();
                    break;
            }

            result.Encoding = encoding;
            result.Segments.AddRange(segments);
            result.CheckStructure();
            return result;
        }

        /// <summary>
        /// Writes the message in its pipe-delimited form, each segment ended by a carriage return.
        /// </summary>
        /// <returns>The message text.</returns>
        public override string ToString()
        {
            var builder = new StringBuilder();
            foreach (var segment in Segments)
            {
                segment.Write(builder, Encoding);
                builder.Append('\r');
            }

            return builder.ToString();
        }

        /// <summary>
        /// Checks that the message has the segments its type needs.
        /// </summary>
        /// <exception cref="HL7ParseException">A segment is missing.</exception>
        internal virtual void CheckStructure()
        {
        }

        /// <summary>
        /// Gets the first segment of a type.
        /// </summary>
        /// <returns>The segment, or null when the message has none.</returns>
        internal T First<T>()
            where T : HL7Segment
        {
            foreach (var segment in Segments)
            {
                var typed = segment as T;
                if (typed != null)
                {
                    return typed;
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces the first segment of a type, adds the segment at the end when the message has
        /// none, or removes the first when the segment is null.
        /// </summary>
        internal void SetFirst<T>(T segment)
            where T : HL7Segment
        {
            var index = Segments.FindIndex(s => s is T);
            if (segment == null)
            {
                if (index >= 0)
                {
                    Segments.RemoveAt(index);
                }
            }
            else if (index >= 0)
            {
                Segments[index] = segment;
            }
            else
            {
                Segments.Add(segment);
            }
        }

        /// <summary>
        /// Throws when the message has no segment of a type.
        /// </summary>
        internal void Require<T>(string segmentId)
            where T : HL7Segment
        {
            if (First<T>() == null)
            {
                throw new HL7ParseException(string.Format(MissingSegment, TypeName, segmentId));
            }
        }

        private static HL7Encoding ReadEncoding(string text)
        {
            if (text.Length < 8)
            {
                throw new HL7ParseException(InvalidDelimiters);
            }

            var fieldSeparator = text[3];
            var end = text.IndexOfAny(new[] { fieldSeparator, '\r', '\n' }, 4);
            var encodingCharacters = text.Substring(4, (end < 0 ? text.Length : end) - 4);
            if (encodingCharacters.Length < 4 || encodingCharacters.Length > 5)
            {
                throw new HL7ParseException(InvalidDelimiters);
            }

            var delimiters = fieldSeparator + encodingCharacters;
            for (var i = 0; i < delimiters.Length; i++)
            {
                var c = delimiters[i];
                if (char.IsLetterOrDigit(c) || char.IsWhiteSpace(c) || char.IsControl(c) || delimiters.IndexOf(c) != i)
                {
                    throw new HL7ParseException(InvalidDelimiters);
                }
            }

            return new HL7Encoding(fieldSeparator, encodingCharacters);
        }
    }
}
