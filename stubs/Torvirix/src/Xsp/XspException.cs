// Stand-in for the Torvirix vendor library (XSP): the failure of an XSP operation (signing,
// verification, encryption, reading a signed payload).
using System;

namespace Torvirix.Xsp
{
    /// <summary>
    /// An XSP operation failed.
    /// </summary>
    [Serializable]
    public class XspException : Exception
    {
        /// <summary>
        /// Creates the exception with its message.
        /// </summary>
        /// <param name="message">What failed.</param>
        public XspException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates the exception with its message and the failure that caused it.
        /// </summary>
        /// <param name="message">What failed.</param>
        /// <param name="innerException">The cause.</param>
        public XspException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
