using System.Collections.Generic;
using System.Text;

namespace HIPS.HL7.Common
{
    /// <summary>
    /// One part of a segment field as it stands in the message text: a field holds repetitions, a
    /// repetition components, a component subcomponents, and a subcomponent its text. The text is
    /// kept escaped as received, so a message that is read and written back is unchanged except
    /// where a value was set.
    /// </summary>
    internal sealed class HL7Element
    {
        internal const int FieldLevel = 0;
        internal const int RepetitionLevel = 1;
        internal const int ComponentLevel = 2;
        internal const int SubcomponentLevel = 3;

        private readonly int level;
        private readonly HL7Encoding encoding;
        private string escaped = string.Empty;
        private List<HL7Element> children;

        /// <summary>
        /// Initializes a new instance of the <see cref="HL7Element"/> class with no value.
        /// </summary>
        /// <param name="level">Where the element stands (field, repetition, component or subcomponent).</param>
        /// <param name="encoding">The delimiters its text is escaped with.</param>
        internal HL7Element(int level, HL7Encoding encoding)
        {
            this.level = level;
            this.encoding = encoding;
            if (level < SubcomponentLevel)
            {
                children = new List<HL7Element> { new HL7Element(level + 1, encoding) };
            }
        }

        /// <summary>
        /// Gets the number of parts one level down (repetitions of a field, components of a
        /// repetition, subcomponents of a component).
        /// </summary>
        internal int Count
        {
            get { return children == null ? 0 : children.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether no part of the element has any text.
        /// </summary>
        internal bool IsEmpty
        {
            get
            {
                if (children == null)
                {
                    return escaped.Length == 0;
                }

                foreach (var child in children)
                {
                    if (!child.IsEmpty)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Gets or sets the unescaped text of the element: the text of its first subcomponent on
        /// read; on write the element is replaced by the single value.
        /// </summary>
        internal string Text
        {
            get { return children == null ? encoding.Unescape(escaped) : children[0].Text; }

            set
            {
                if (children == null)
                {
                    escaped = encoding.Escape(value ?? string.Empty);
                }
                else
                {
                    var child = new HL7Element(level + 1, encoding);
                    child.Text = value;
                    children = new List<HL7Element> { child };
                }
            }
        }

        /// <summary>
        /// Reads the text of one field (or a part of one) into elements.
        /// </summary>
        /// <param name="text">The escaped text between the delimiters of the level above.</param>
        /// <param name="level">The level of the element to read.</param>
        /// <param name="encoding">The delimiters of the message.</param>
        internal static HL7Element Parse(string text, int level, HL7Encoding encoding)
        {
            var element = new HL7Element(level, encoding);
            if (level == SubcomponentLevel)
            {
                element.escaped = text;
                return element;
            }

            char separator = level == FieldLevel ? encoding.RepetitionSeparator
                : level == RepetitionLevel ? encoding.ComponentSeparator
                : encoding.SubcomponentSeparator;
            element.children = new List<HL7Element>();
            foreach (var part in text.Split(separator))
            {
                element.children.Add(Parse(part, level + 1, encoding));
            }

            return element;
        }

        /// <summary>
        /// Gets a part one level down by its 1-based position.
        /// </summary>
        /// <param name="position">The position (1 is the first).</param>
        /// <param name="create">True to add empty parts up to the position when the element has
        /// fewer; false to return null instead.</param>
        internal HL7Element Child(int position, bool create)
        {
            if (children == null || position < 1)
            {
                return null;
            }

            if (position > children.Count)
            {
                if (!create)
                {
                    return null;
                }

                while (children.Count < position)
                {
                    children.Add(new HL7Element(level + 1, encoding));
                }
            }

            return children[position - 1];
        }

        /// <summary>
        /// Copies the element with the same text into a message of the given delimiters.
        /// </summary>
        internal HL7Element Copy(HL7Encoding target)
        {
            var copy = new HL7Element(level, target);
            if (children == null)
            {
                copy.escaped = ValueFor(target);
            }
            else
            {
                copy.children = new List<HL7Element>();
                foreach (var child in children)
                {
                    copy.children.Add(child.Copy(target));
                }
            }

            return copy;
        }

        /// <summary>
        /// Writes the element in the message text with the given delimiters.
        /// </summary>
        internal void Write(StringBuilder builder, HL7Encoding target)
        {
            if (children == null)
            {
                builder.Append(ValueFor(target));
                return;
            }

            char separator = level == FieldLevel ? target.RepetitionSeparator
                : level == RepetitionLevel ? target.ComponentSeparator
                : target.SubcomponentSeparator;
            for (var i = 0; i < children.Count; i++)
            {
                if (i > 0)
                {
                    builder.Append(separator);
                }

                children[i].Write(builder, target);
            }
        }

        private string ValueFor(HL7Encoding target)
        {
            return encoding.SameAs(target) ? escaped : target.Escape(encoding.Unescape(escaped));
        }
    }
}
