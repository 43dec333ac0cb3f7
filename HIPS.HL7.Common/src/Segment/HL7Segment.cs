using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using HIPS.HL7.Common.DataStructure;
using HIPS.HL7.Common.Exceptions;

namespace HIPS.HL7.Common.Segment
{
    /// <summary>
    /// One segment of a message: its name and fields as the message text has them. Segments the
    /// library has no class for are read as this class, kept and written back unchanged.
    /// A field within the segment reads as its value (empty text for a string field left empty);
    /// a field after the segment's last field reads as null, or an empty array for a repeating
    /// field.
    /// </summary>
    public class HL7Segment
    {
        private const string InvalidSegment = "'{0}' is not a valid HL7 segment: it must start with a three-character segment name followed by the field separator.";

        private static readonly Regex SegmentName = new Regex("^[A-Z][A-Z0-9]{2}$", RegexOptions.CultureInvariant);

        // Fields by their HL7 number; the entry at 0, and in MSH the entries for MSH-1 and MSH-2
        // (the delimiters), hold no element.
        private readonly List<HL7Element> fields = new List<HL7Element> { null };

        /// <summary>
        /// Initializes a new instance of the <see cref="HL7Segment"/> class.
        /// </summary>
        internal HL7Segment()
        {
        }

        /// <summary>
        /// Gets the segment name, for example PID.
        /// </summary>
        internal string SegmentId { get; private set; }

        /// <summary>
        /// Gets the delimiters the segment's text is escaped with.
        /// </summary>
        internal HL7Encoding Encoding { get; private set; }

        private bool IsHeader
        {
            get { return SegmentId == "MSH"; }
        }

        /// <summary>
        /// Makes an empty segment of the class for its name.
        /// </summary>
        /// <param name="segmentId">The segment name.</param>
        /// <param name="encoding">The delimiters of the message it is for.</param>
        internal static HL7Segment Create(string segmentId, HL7Encoding encoding)
        {
            HL7Segment segment;
            switch (segmentId)
            {
                case "MSH":
                    segment = new MSH();
                    break;
                case "PID":
                    segment = new PID();
                    break;
                case "MRG":
                    segment = new MRG();
                    break;
                case "PV1":
                    segment = new PV1();
                    break;
                case "OBR":
                    segment = new OBR();
                    break;
                case "OBX":
                    segment = new OBX();
                    break;
                default:
                    segment = new HL7Segment();
                    break;
            }

            segment.SegmentId = segmentId;
            segment.Encoding = encoding;
            if (segment.IsHeader)
            {
                AddHeaderFields(segment);
            }

            return segment;
        }

        /// <summary>
        /// Reads one segment of a message.
        /// </summary>
        /// <param name="text">The segment text, without its terminating carriage return.</param>
        /// <param name="encoding">The delimiters of the message.</param>
        /// <exception cref="HL7ParseException">The text has no valid segment name.</exception>
        internal static HL7Segment Parse(string text, HL7Encoding encoding)
        {
            var name = text.Length < 3 ? text : text.Substring(0, 3);
            if (!SegmentName.IsMatch(name) || (text.Length > 3 && text[3] != encoding.FieldSeparator))
            {
                throw new HL7ParseException(string.Format(InvalidSegment, text));
            }

            var segment = Create(name, encoding);
            var parts = text.Split(encoding.FieldSeparator);

            // In MSH the field separator itself is MSH-1 and the encoding characters after it
            // MSH-2, so the fields of the text start at MSH-3.
            var first = segment.IsHeader ? 2 : 1;
            for (var i = first; i < parts.Length; i++)
            {
                segment.fields.Add(HL7Element.Parse(parts[i], HL7Element.FieldLevel, encoding));
            }

            return segment;
        }

        /// <summary>
        /// Gets a field by its HL7 number.
        /// </summary>
        /// <param name="number">The field number (in MSH, 3 or more).</param>
        /// <param name="create">True to add empty fields up to it when the segment has fewer;
        /// false to return null instead.</param>
        internal HL7Element Field(int number, bool create)
        {
            if (number < 1 || (IsHeader && number < 3))
            {
                return null;
            }

            if (number >= fields.Count)
            {
                if (!create)
                {
                    return null;
                }

                while (fields.Count <= number)
                {
                    fields.Add(new HL7Element(HL7Element.FieldLevel, Encoding));
                }
            }

            return fields[number];
        }

        /// <summary>
        /// Replaces a field with a copy of a field of another segment.
        /// </summary>
        internal void CopyField(int number, HL7Element source)
        {
            Field(number, true);
            fields[number] = source == null
                ? new HL7Element(HL7Element.FieldLevel, Encoding)
                : source.Copy(Encoding);
        }

        /// <summary>
        /// Gets the unescaped text of a field (of its first repetition, component and
        /// subcomponent).
        /// </summary>
        /// <returns>The text (empty when the field is empty), or null after the segment's last
        /// field.</returns>
        internal string GetString(int number)
        {
            var field = Field(number, false);
            return field == null ? null : field.Text;
        }

        /// <summary>
        /// Sets a field to one unescaped value.
        /// </summary>
        internal void SetString(int number, string value)
        {
            Field(number, true).Text = value;
        }

        /// <summary>
        /// Gets the first repetition of a field as a data type.
        /// </summary>
        /// <returns>The data type, or null after the segment's last field.</returns>
        internal T GetStructure<T>(int number)
            where T : HL7DataStructure, new()
        {
            var field = Field(number, false);
            return field == null ? null : HL7DataStructure.Bind<T>(field.Child(1, false));
        }

        /// <summary>
        /// Gets every repetition of a field as a data type.
        /// </summary>
        /// <returns>The data types in the order of the message; empty after the segment's last
        /// field.</returns>
        internal T[] GetRepeating<T>(int number)
            where T : HL7DataStructure, new()
        {
            var field = Field(number, false);
            if (field == null)
            {
                return new T[0];
            }

            var repetitions = new T[field.Count];
            for (var i = 0; i < repetitions.Length; i++)
            {
                repetitions[i] = HL7DataStructure.Bind<T>(field.Child(i + 1, false));
            }

            return repetitions;
        }

        /// <summary>
        /// Writes the segment, without a terminator, with the given delimiters.
        /// </summary>
        internal void Write(StringBuilder builder, HL7Encoding target)
        {
            builder.Append(SegmentId);
            var first = 1;
            if (IsHeader)
            {
                builder.Append(target.FieldSeparator).Append(target.EncodingCharacters);
                first = 3;
            }

            for (var i = first; i < fields.Count; i++)
            {
                builder.Append(target.FieldSeparator);
                fields[i].Write(builder, target);
            }
        }

        private static void AddHeaderFields(HL7Segment segment)
        {
            segment.fields.Add(null);
            segment.fields.Add(null);
        }
    }
}
