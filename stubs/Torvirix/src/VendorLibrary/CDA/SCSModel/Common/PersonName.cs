// Stand-in for the Torvirix vendor library (CDA model): the name of a person.
using System.Collections.Generic;
using Torvirix.VendorLibrary.CDA.Common.Enums;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Common
{
    /// <summary>
    /// A person name, written as a CDA name element.
    /// </summary>
    public class PersonName
    {
        /// <summary>Titles, e.g. "Dr".</summary>
        public List<string> Titles { get; set; }

        /// <summary>Given names, in order.</summary>
        public List<string> GivenNames { get; set; }

        /// <summary>The family name.</summary>
        public string FamilyName { get; set; }

        /// <summary>Suffixes, e.g. "Jr".</summary>
        public List<string> NameSuffix { get; set; }

        /// <summary>What the name is used for.</summary>
        public NameUsage NameUsage { get; set; }
    }
}
