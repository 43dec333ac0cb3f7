// Stand-in for the Torvirix vendor library (PCEHR): the registerPCEHRRepresentativeDemographics
// type of the RegisterPCEHR interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.RegisterPCEHR
{
    /// <summary>
    /// The demographics of the representative, which must match the HI service's record of the
    /// person.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/svc/PCEHR/PCC/Registration/Request/2012/09/21")]
    public class registerPCEHRRepresentativeDemographics
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public nameTypeSupp name { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        public DateTime dateOfBirth { get; set; }

        /// <summary>
        /// Gets or sets the sex.
        /// </summary>
        public sex sex { get; set; }

        /// <summary>
        /// Gets or sets the Medicare card number.
        /// </summary>
        public string medicareCardNumber { get; set; }

        /// <summary>
        /// Gets or sets the individual reference number on the Medicare card.
        /// </summary>
        public string medicareIRN { get; set; }

        /// <summary>
        /// Gets or sets the DVA file number.
        /// </summary>
        public string dvaFileNumber { get; set; }
    }
}
