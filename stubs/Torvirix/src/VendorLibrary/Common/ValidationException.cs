// Stand-in for the Torvirix vendor library (common): the failure raised when a model handed to the
// library (a CDA document model, a CDA package, an HL7 MDM model) lacks required values.
using System;
using System.Collections.Generic;

namespace Torvirix.VendorLibrary.Common
{
    /// <summary>
    /// A model failed validation; <see cref="Messages"/> lists every problem found.
    /// </summary>
    [Serializable]
    public class ValidationException : Exception
    {
        /// <summary>
        /// Creates the exception from the validation messages.
        /// </summary>
        /// <param name="messages">The validation messages.</param>
        public ValidationException(IEnumerable<string> messages)
            : base("The model failed validation.")
        {
            Messages = new List<string>(messages ?? new string[0]);
        }

        /// <summary>
        /// The validation messages, one for each problem found.
        /// </summary>
        public List<string> Messages { get; private set; }

        /// <summary>
        /// The validation messages as one text, one message to a line.
        /// </summary>
        /// <returns>The messages.</returns>
        public string GetMessagesString()
        {
            return string.Join(Environment.NewLine, Messages);
        }

        /// <summary>
        /// The exception message followed by the validation messages.
        /// </summary>
        public override string Message
        {
            get { return base.Message + " " + string.Join(" ", Messages); }
        }
    }
}
