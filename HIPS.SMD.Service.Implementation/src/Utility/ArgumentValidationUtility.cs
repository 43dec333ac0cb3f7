using System;

namespace HIPS.SMD.Service.Implementation.Utility
{
    /// <summary>
    /// Utility class. Checks request arguments; a failed check throws an
    /// <see cref="ArgumentException"/> naming the argument.
    /// </summary>
    public static class ArgumentValidationUtility
    {
        /// <summary>
        /// Checks that a value is not null.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="name">The name of the argument.</param>
        public static void CheckNotNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name, name + " must not be null.");
            }
        }

        /// <summary>
        /// Checks that a string is neither null nor empty.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="name">The name of the argument.</param>
        public static void CheckNotNullOrEmpty(string value, string name)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException(name + " must not be null or empty.", name);
            }
        }

        /// <summary>
        /// Checks that an array is neither null nor empty.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="name">The name of the argument.</param>
        public static void CheckNotNullOrEmpty(Array value, string name)
        {
            if (value == null || value.Length == 0)
            {
                throw new ArgumentException(name + " must not be null or empty.", name);
            }
        }

        /// <summary>
        /// Checks that a healthcare identifier is given and has a valid format.
        /// </summary>
        /// <param name="value">The identifier.</param>
        /// <param name="name">The name of the argument.</param>
        public static void CheckIdNotNullOrEmpty(string value, string name)
        {
            CheckNotNullOrEmpty(value, name);
            if (!HealthcareIdentifierUtility.IsValidFormat(value))
            {
                throw new ArgumentException(name + " '" + value + "' is not a valid healthcare identifier.", name);
            }
        }

        /// <summary>
        /// Checks that the WS-Addressing message ID of the request is given.
        /// </summary>
        /// <param name="messageId">The message ID.</param>
        public static void CheckMessageIdNotNull(string messageId)
        {
            CheckNotNullOrEmpty(messageId, "MessageId");
        }
    }
}
