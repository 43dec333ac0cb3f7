using System;
using HIPS.HL7.Common.Exceptions;

namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// TS, time stamp: a date/time (TS-1) in the form <see cref="HL7DateTime"/> reads.
    /// </summary>
    public class TS : HL7DataStructure
    {
        /// <summary>
        /// Gets the date/time (TS-1), as written by the sender.
        /// </summary>
        /// <value>The date/time, or null when it is not valued.</value>
        /// <exception cref="HL7MessageErrorException">The text is not a valid date/time.</exception>
        public DateTime? TimestampValue
        {
            get { return HL7DateTime.Parse(GetText(1)); }
        }
    }
}
