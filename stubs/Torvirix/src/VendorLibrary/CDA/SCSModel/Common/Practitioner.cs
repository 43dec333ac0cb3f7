// Stand-in for the Torvirix vendor library (CDA model): a healthcare provider taking part in a
// document (author, legal authenticator, requester, responsible health professional).
using System.Collections.Generic;

namespace Torvirix.VendorLibrary.CDA.SCSModel.Common
{
    /// <summary>
    /// A healthcare provider individual.
    /// </summary>
    public class Practitioner
    {
        /// <summary>The provider's name.</summary>
        public PersonName Name { get; set; }

        /// <summary>The provider's HPI-I, 16 digits.</summary>
        public string Hpii { get; set; }

        /// <summary>The provider's identifier local to the custodian organisation.</summary>
        public string LocalIdentifier { get; set; }

        /// <summary>The organisation that employs the provider.</summary>
        public ProviderOrganisation Employer { get; set; }

        /// <summary>The provider's electronic communication addresses.</summary>
        public List<Telecom> Telecoms { get; set; }
    }
}
