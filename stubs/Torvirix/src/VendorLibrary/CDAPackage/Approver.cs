// Stand-in for the Torvirix vendor library (CDA package): the person who approves a CDA package;
// named in the package's signature.
using System;
using System.Collections.Generic;

namespace Torvirix.VendorLibrary.CDAPackage
{
    /// <summary>
    /// The approver of a CDA package.
    /// </summary>
    public class Approver
    {
        /// <summary>The approver's identifier, a qualified identifier URI (e.g. an HPI-I).</summary>
        public Uri PersonId { get; set; }

        /// <summary>The approver's titles.</summary>
        public List<string> PersonTitles { get; set; }

        /// <summary>The approver's given names.</summary>
        public List<string> PersonGivenNames { get; set; }

        /// <summary>The approver's family name.</summary>
        public string PersonFamilyName { get; set; }

        /// <summary>The approver's name suffixes.</summary>
        public List<string> PersonNameSuffixes { get; set; }
    }
}
