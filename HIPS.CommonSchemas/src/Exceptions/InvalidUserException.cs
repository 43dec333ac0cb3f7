using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised when the user details given for an operation are missing or not valid.
    /// </summary>
    public class InvalidUserException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidUserException"/> class.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        public InvalidUserException(string message)
            : base(message)
        {
        }
    }
}
