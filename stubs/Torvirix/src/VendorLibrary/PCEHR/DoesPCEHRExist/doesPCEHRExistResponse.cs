// Stand-in for the Torvirix vendor library (PCEHR): the response of the doesPCEHRExist service.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.DoesPCEHRExist
{
    /// <summary>
    /// The answer of the doesPCEHRExist service: whether the individual of the IHI in the request
    /// header has a PCEHR that is advertised, and what the organisation needs to gain access to it.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/cdafr/profile/2008/06/03")]
    [XmlRoot(Namespace = "http://www.torvirix.gov.au/schema/cdafr/profile/2008/06/03", IsNullable = false)]
    public class doesPCEHRExistResponse
    {
        /// <summary>
        /// Gets or sets whether the individual has an advertised PCEHR.
        /// </summary>
        public bool PCEHRExists { get; set; }

        /// <summary>
        /// Gets or sets what the organisation needs to gain access; sent only when the PCEHR
        /// exists.
        /// </summary>
        public doesPCEHRExistResponseAccessCodeRequired accessCodeRequired { get; set; }

        /// <summary>
        /// Gets or sets whether <see cref="accessCodeRequired"/> is sent.
        /// </summary>
        [XmlIgnore]
        public bool accessCodeRequiredSpecified { get; set; }
    }
}
