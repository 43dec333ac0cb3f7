using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised when an HL7 MDM message wrapping a CDA package does not pass validation.
    /// </summary>
    public class MdmValidationException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MdmValidationException"/> class.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        public MdmValidationException(string message)
            : base(message)
        {
        }
    }
}
