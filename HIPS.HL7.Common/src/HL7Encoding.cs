using System.Globalization;
using System.Text;

namespace HIPS.HL7.Common
{
    /// <summary>
    /// The delimiters of one message, as its header declares them in MSH-1 (field separator) and
    /// MSH-2 (component, repetition, escape and subcomponent characters), and the escaping of text
    /// between them.
    /// </summary>
    internal sealed class HL7Encoding
    {
        /// <summary>
        /// The delimiters HL7 recommends, used for messages built from scratch.
        /// </summary>
        internal static readonly HL7Encoding Default = new HL7Encoding('|', "^~\\&");

        /// <summary>
        /// Initializes a new instance of the <see cref="HL7Encoding"/> class.
        /// </summary>
        /// <param name="fieldSeparator">The field separator (MSH-1).</param>
        /// <param name="encodingCharacters">The encoding characters (MSH-2), of which the first four
        /// are used; any further character (such as the truncation character) is kept for writing.</param>
        internal HL7Encoding(char fieldSeparator, string encodingCharacters)
        {
            FieldSeparator = fieldSeparator;
            EncodingCharacters = encodingCharacters;
            ComponentSeparator = encodingCharacters[0];
            RepetitionSeparator = encodingCharacters[1];
            EscapeCharacter = encodingCharacters[2];
            SubcomponentSeparator = encodingCharacters[3];
        }

        internal char FieldSeparator { get; private set; }

        internal string EncodingCharacters { get; private set; }

        internal char ComponentSeparator { get; private set; }

        internal char RepetitionSeparator { get; private set; }

        internal char EscapeCharacter { get; private set; }

        internal char SubcomponentSeparator { get; private set; }

        /// <summary>
        /// Tells whether text escaped with this encoding reads the same with another.
        /// </summary>
        internal bool SameAs(HL7Encoding other)
        {
            return other != null && FieldSeparator == other.FieldSeparator
                && ComponentSeparator == other.ComponentSeparator
                && RepetitionSeparator == other.RepetitionSeparator
                && EscapeCharacter == other.EscapeCharacter
                && SubcomponentSeparator == other.SubcomponentSeparator;
        }

        /// <summary>
        /// Escapes text for the message: each delimiter becomes its escape sequence (\F\ \S\ \T\
        /// \R\ \E\), and carriage return and line feed become \X0D\ and \X0A\ so they cannot end the
        /// segment.
        /// </summary>
        internal string Escape(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var result = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                if (c == EscapeCharacter)
                {
                    AppendSequence(result, "E");
                }
                else if (c == FieldSeparator)
                {
                    AppendSequence(result, "F");
                }
                else if (c == ComponentSeparator)
                {
                    AppendSequence(result, "S");
                }
                else if (c == SubcomponentSeparator)
                {
                    AppendSequence(result, "T");
                }
                else if (c == RepetitionSeparator)
                {
                    AppendSequence(result, "R");
                }
                else if (c == '\r' || c == '\n')
                {
                    AppendSequence(result, "X" + ((int)c).ToString("X2", CultureInfo.InvariantCulture));
                }
                else
                {
                    result.Append(c);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Reads escaped text: \F\ \S\ \T\ \R\ \E\ give back the delimiters and \Xhh..\ the
        /// characters of the hexadecimal bytes. Other sequences (highlighting, formatting, character
        /// sets) and an escape character with no closing one are kept as written.
        /// </summary>
        internal string Unescape(string text)
        {
            if (string.IsNullOrEmpty(text) || text.IndexOf(EscapeCharacter) < 0)
            {
                return text;
            }

            var result = new StringBuilder(text.Length);
            var index = 0;
            while (index < text.Length)
            {
                var start = text.IndexOf(EscapeCharacter, index);
                var end = start < 0 ? -1 : text.IndexOf(EscapeCharacter, start + 1);
                if (end < 0)
                {
                    result.Append(text, index, text.Length - index);
                    break;
                }

                result.Append(text, index, start - index);
                var sequence = text.Substring(start + 1, end - start - 1);
                var decoded = DecodeSequence(sequence);
                if (decoded == null)
                {
                    result.Append(text, start, end - start + 1);
                }
                else
                {
                    result.Append(decoded);
                }

                index = end + 1;
            }

            return result.ToString();
        }

        private void AppendSequence(StringBuilder builder, string sequence)
        {
            builder.Append(EscapeCharacter).Append(sequence).Append(EscapeCharacter);
        }

        private string DecodeSequence(string sequence)
        {
            switch (sequence)
            {
                case "F":
                    return FieldSeparator.ToString();
                case "S":
                    return ComponentSeparator.ToString();
                case "T":
                    return SubcomponentSeparator.ToString();
                case "R":
                    return RepetitionSeparator.ToString();
                case "E":
                    return EscapeCharacter.ToString();
            }

            if (sequence.Length > 1 && sequence.Length % 2 == 1 && sequence[0] == 'X')
            {
                var decoded = new StringBuilder();
                for (var i = 1; i < sequence.Length; i += 2)
                {
                    int value;
                    if (!int.TryParse(sequence.Substring(i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
                    {
                        return null;
                    }

                    decoded.Append((char)value);
                }

                return decoded.ToString();
            }

            return null;
        }
    }
}
