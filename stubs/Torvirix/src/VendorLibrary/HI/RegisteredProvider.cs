// Stand-in for the Torvirix vendor library (HI service): one provider individual of the HPI-I
// registry kept in Data/providers.xml.
using System;

namespace Torvirix.VendorLibrary.HI
{
    /// <summary>
    /// A provider individual known to the HPI-I search stand-in.
    /// </summary>
    internal class RegisteredProvider
    {
        internal string Hpii { get; set; }

        internal string RegistrationId { get; set; }

        internal string Status { get; set; }

        internal bool Resolved { get; set; }

        internal string FamilyName { get; set; }

        internal string[] GivenNames { get; set; }

        internal DateTime DateOfBirth { get; set; }

        internal string Sex { get; set; }

        internal string StreetNumber { get; set; }

        internal string StreetName { get; set; }

        internal string Suburb { get; set; }

        internal string State { get; set; }

        internal string Postcode { get; set; }
    }
}
