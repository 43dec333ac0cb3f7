namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// The base of the HL7 data types. A data type read from a message is a view of the field (or
    /// component) it stands in: its members read the message's text and setting one changes the
    /// message. A data type made with its constructor holds its own value.
    /// A member of a data type that is not valued (empty or left out) reads as null; a data type
    /// nested in another is always there, with its own members null when not valued.
    /// </summary>
    public abstract class HL7DataStructure
    {
        private HL7Element root;
        private HL7DataStructure owner;
        private int position;
        private int offset;

        /// <summary>
        /// Initializes a new instance of the <see cref="HL7DataStructure"/> class with no value.
        /// </summary>
        protected HL7DataStructure()
        {
            root = new HL7Element(HL7Element.RepetitionLevel, HL7Encoding.Default);
        }

        /// <summary>
        /// Makes a data type that reads and writes the parts of an element of a message.
        /// </summary>
        /// <param name="element">The repetition or component whose parts are the data type's.</param>
        internal static T Bind<T>(HL7Element element)
            where T : HL7DataStructure, new()
        {
            return new T { root = element };
        }

        /// <summary>
        /// Gets the unescaped text of a part of the data type.
        /// </summary>
        /// <param name="part">The 1-based position of the part.</param>
        /// <returns>The text, or null when the part is empty or left out.</returns>
        internal string GetText(int part)
        {
            var container = Container(false);
            var element = container == null ? null : container.Child(offset + part, false);
            if (element == null)
            {
                return null;
            }

            var text = element.Text;
            return text.Length == 0 ? null : text;
        }

        /// <summary>
        /// Sets the text of a part of the data type, adding the parts before it where the message
        /// has left them out.
        /// </summary>
        /// <param name="part">The 1-based position of the part.</param>
        /// <param name="value">The unescaped text.</param>
        internal void SetText(int part, string value)
        {
            Container(true).Child(offset + part, true).Text = value;
        }

        /// <summary>
        /// Gets a data type that stands in a part of this one (its parts are that part's
        /// subcomponents).
        /// </summary>
        /// <param name="part">The 1-based position of the part.</param>
        internal T Nested<T>(int part)
            where T : HL7DataStructure, new()
        {
            return new T { root = null, owner = this, position = offset + part };
        }

        /// <summary>
        /// Gets a data type whose parts follow on among this one's parts, as HL7 writes a data type
        /// that would otherwise be nested one level too deep (such as the assigning authority of a
        /// name given as a component).
        /// </summary>
        /// <param name="partsBefore">The number of this data type's parts before the first part of
        /// the one returned.</param>
        internal T FollowOn<T>(int partsBefore)
            where T : HL7DataStructure, new()
        {
            return new T { root = null, owner = this, position = 0, offset = offset + partsBefore };
        }

        private HL7Element Container(bool create)
        {
            if (owner == null)
            {
                return root;
            }

            var container = owner.Container(create);
            if (container == null || position == 0)
            {
                return container;
            }

            return container.Child(position, create);
        }
    }
}
