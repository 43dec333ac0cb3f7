// Stand-in for the Torvirix vendor library (HI service): one person of the IHI registry kept in
// Data/people.xml.
using System;

namespace Torvirix.VendorLibrary.HI
{
    /// <summary>
    /// A person known to the IHI search stand-in.
    /// </summary>
    internal class RegisteredPerson
    {
        internal string Ihi { get; set; }

        internal string Status { get; set; }

        internal string RecordStatus { get; set; }

        internal string FamilyName { get; set; }

        internal string GivenName { get; set; }

        internal DateTime DateOfBirth { get; set; }

        internal string Sex { get; set; }

        internal string MedicareCardNumber { get; set; }

        internal string MedicareIrn { get; set; }

        internal string DvaFileNumber { get; set; }

        internal DateTime? DateOfDeath { get; set; }
    }
}
