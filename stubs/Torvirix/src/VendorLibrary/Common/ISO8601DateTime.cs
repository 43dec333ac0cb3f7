// Stand-in for the Torvirix vendor library (common): a point in time with a stated precision,
// written in the ISO 8601 basic form that HL7 timestamps and XDS query slots use
// (yyyyMMddHHmmss[.fff][+zzzz]).
using System;
using System.Globalization;

namespace Torvirix.VendorLibrary.Common
{
    /// <summary>
    /// A date and time with the precision to which it is known.
    /// </summary>
    public class ISO8601DateTime
    {
        /// <summary>
        /// How much of a date and time is known.
        /// </summary>
        public enum Precision
        {
            /// <summary>The year only.</summary>
            Year,

            /// <summary>The year and month.</summary>
            Month,

            /// <summary>The date.</summary>
            Day,

            /// <summary>The date and hour.</summary>
            Hour,

            /// <summary>The date, hour and minute.</summary>
            Minute,

            /// <summary>The date and time to the second.</summary>
            Second,

            /// <summary>The date and time to the millisecond.</summary>
            Millisecond
        }

        /// <summary>
        /// A date and time known to the second.
        /// </summary>
        /// <param name="dateTime">The date and time; an unspecified kind is taken as local time.</param>
        public ISO8601DateTime(DateTime dateTime)
            : this(dateTime, Precision.Second)
        {
        }

        /// <summary>
        /// A date and time known to the given precision.
        /// </summary>
        /// <param name="dateTime">The date and time; an unspecified kind is taken as local time.</param>
        /// <param name="precision">The precision.</param>
        public ISO8601DateTime(DateTime dateTime, Precision precision)
        {
            DateTime = dateTime;
            PrecisionIndex = precision;
        }

        /// <summary>
        /// The date and time.
        /// </summary>
        public DateTime DateTime { get; private set; }

        /// <summary>
        /// The precision to which the date and time is known.
        /// </summary>
        public Precision PrecisionIndex { get; private set; }

        /// <summary>
        /// The date and time in ISO 8601 basic form to its precision, e.g. "20240131" for a day
        /// and "20240131143000+1000" for a second; a time of day carries its offset from UTC.
        /// </summary>
        /// <returns>The text form.</returns>
        public override string ToString()
        {
            string format;
            switch (PrecisionIndex)
            {
                case Precision.Year:
                    format = "yyyy";
                    break;
                case Precision.Month:
                    format = "yyyyMM";
                    break;
                case Precision.Day:
                    format = "yyyyMMdd";
                    break;
                case Precision.Hour:
                    format = "yyyyMMddHH";
                    break;
                case Precision.Minute:
                    format = "yyyyMMddHHmm";
                    break;
                case Precision.Millisecond:
                    format = "yyyyMMddHHmmss.fff";
                    break;
                default:
                    format = "yyyyMMddHHmmss";
                    break;
            }

            string text = DateTime.ToString(format, CultureInfo.InvariantCulture);
            if (PrecisionIndex >= Precision.Hour)
            {
                TimeSpan offset = DateTime.Kind == DateTimeKind.Utc
                    ? TimeSpan.Zero
                    : TimeZoneInfo.Local.GetUtcOffset(DateTime);
                text += (offset < TimeSpan.Zero ? "-" : "+") + offset.Duration().ToString("hhmm", CultureInfo.InvariantCulture);
            }
            return text;
        }
    }
}
