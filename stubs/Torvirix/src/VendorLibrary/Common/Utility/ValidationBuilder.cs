// Stand-in for the Torvirix vendor library (common utility): collects the problems found while a
// model is checked and raises them together as one ValidationException.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Torvirix.VendorLibrary.Common.Utility
{
    /// <summary>
    /// Collects validation messages, each naming the model path it concerns.
    /// </summary>
    public class ValidationBuilder
    {
        private readonly List<string> messages = new List<string>();

        /// <summary>
        /// The messages collected so far.
        /// </summary>
        public IList<string> Messages
        {
            get { return messages.AsReadOnly(); }
        }

        /// <summary>
        /// Records that the value at the path is required when it is null, an empty or white-space
        /// string, or an empty collection.
        /// </summary>
        /// <param name="path">The model path of the value, e.g. "PathologyResultReport.SubjectOfCare".</param>
        /// <param name="value">The value.</param>
        /// <returns>True when the value is present.</returns>
        public bool ArgumentRequiredCheck(string path, object value)
        {
            bool present;
            if (value == null)
            {
                present = false;
            }
            else if (value is string)
            {
                present = !string.IsNullOrWhiteSpace((string)value);
            }
            else if (value is ICollection)
            {
                present = ((ICollection)value).Count > 0;
            }
            else
            {
                present = true;
            }

            if (!present)
            {
                AddValidationMessage(path, "a value is required");
            }
            return present;
        }

        /// <summary>
        /// Records a problem with the value at the path.
        /// </summary>
        /// <param name="path">The model path of the value.</param>
        /// <param name="message">What is wrong with it.</param>
        public void AddValidationMessage(string path, string message)
        {
            messages.Add(string.Format("{0}: {1}", path, message));
        }

        /// <summary>
        /// Throws a <see cref="ValidationException"/> with every message collected, if there is any.
        /// </summary>
        public void ThrowIfInvalid()
        {
            if (messages.Count > 0)
            {
                throw new ValidationException(messages);
            }
        }
    }
}
