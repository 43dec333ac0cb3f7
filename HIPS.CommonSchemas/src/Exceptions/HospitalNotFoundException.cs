using System;

namespace HIPS.CommonSchemas.Exceptions
{
    /// <summary>
    /// Raised when no hospital matches the hospital code and code system given.
    /// </summary>
    public class HospitalNotFoundException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HospitalNotFoundException"/> class.
        /// </summary>
        public HospitalNotFoundException()
            : base("No hospital was found for the hospital code and code system given.")
        {
        }
    }
}
