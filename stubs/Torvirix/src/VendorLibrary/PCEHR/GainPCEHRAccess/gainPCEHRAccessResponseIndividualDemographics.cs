// Stand-in for the Torvirix vendor library (PCEHR): the
// gainPCEHRAccessResponseIndividualDemographics type of the GainPCEHRAccess interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.GainPCEHRAccess
{
    /// <summary>
    /// An individual's demographics.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/cdafr/profile/2008/06/03")]
    public class gainPCEHRAccessResponseIndividualDemographics
    {
        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        public string familyName { get; set; }

        /// <summary>
        /// Gets or sets the given names.
        /// </summary>
        [XmlElement]
        public string[] givenName { get; set; }

        /// <summary>
        /// Gets or sets the sex (M, F, I or N).
        /// </summary>
        public string sex { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        public DateTime dateOfBirth { get; set; }
    }
}
