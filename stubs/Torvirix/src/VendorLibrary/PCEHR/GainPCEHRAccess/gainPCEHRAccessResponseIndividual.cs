// Stand-in for the Torvirix vendor library (PCEHR): the individual in the response of the
// gainPCEHRAccess service.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.GainPCEHRAccess
{
    /// <summary>
    /// The individual whose PCEHR the organisation gained access to.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/cdafr/profile/2008/06/03")]
    [XmlRoot("individual", Namespace = "http://www.torvirix.gov.au/schema/cdafr/profile/2008/06/03", IsNullable = false)]
    public class gainPCEHRAccessResponseIndividual
    {
        /// <summary>
        /// Gets or sets the individual's IHI, in qualified form.
        /// </summary>
        public string ihiNumber { get; set; }

        /// <summary>
        /// Gets or sets the individual's demographics as the HI service has them.
        /// </summary>
        public gainPCEHRAccessResponseIndividualDemographics demographics { get; set; }
    }
}
