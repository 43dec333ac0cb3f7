// Stand-in for the MDM library: the HL7 v2 patient identification segment.
using System;

namespace MDM.Model.HL7Model
{
    /// <summary>
    /// The patient (PID).
    /// </summary>
    public class PID
    {
        /// <summary>PID-3, the patient's IHI (16 digits), written with authority AUSHIC and type NI.</summary>
        public string Ihi { get; set; }

        /// <summary>PID-3, the patient's medical record number, written with type MR.</summary>
        public string Mrn { get; set; }

        /// <summary>The assigning authority of the medical record number.</summary>
        public string MrnAssigningAuthority { get; set; }

        /// <summary>PID-5, the family name.</summary>
        public string FamilyName { get; set; }

        /// <summary>PID-5, the given names, separated by spaces; the first is the given name and the rest the middle names.</summary>
        public string GivenNames { get; set; }

        /// <summary>PID-5, the title.</summary>
        public string Title { get; set; }

        /// <summary>PID-7, the date of birth.</summary>
        public DateTime? DateOfBirth { get; set; }

        /// <summary>PID-8, the administrative sex code (F, M, O, U, ...).</summary>
        public string Sex { get; set; }
    }
}
