// Stand-in for the Torvirix vendor library (PCEHR): the header that every PCEHR request carries,
// naming the individual, the user and the organisation, and the client product.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR
{
    /// <summary>
    /// The header of a PCEHR request: the IHI of the individual whose record is used, the user and
    /// the organisation (HPI-O) the request is made for, and the product that sends it.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/common/1.0")]
    [XmlRoot("PCEHRHeader", Namespace = "http://www.torvirix.gov.au/schema/pcehr/common/1.0", IsNullable = false)]
    public class CommonPcehrHeader
    {
        /// <summary>
        /// Gets or sets the IHI of the individual, bare or in qualified form; null for a request
        /// that is not about an existing record, such as the registration of a new individual.
        /// </summary>
        public string IhiNumber { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the user.
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the kind of identifier <see cref="UserId"/> is.
        /// </summary>
        public CommonPcehrHeaderUserIDType UserIdType { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the HPI-O of the organisation the request is made for.
        /// </summary>
        public string OrganisationId { get; set; }

        /// <summary>
        /// Gets or sets the name of the organisation.
        /// </summary>
        public string OrganisationName { get; set; }

        /// <summary>
        /// Gets or sets the kind of system that sends the request.
        /// </summary>
        public CommonPcehrHeaderClientSystemType ClientSystemType { get; set; }

        /// <summary>
        /// Gets or sets the name of the product that sends the request.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the version of the product.
        /// </summary>
        public string ProductVersion { get; set; }

        /// <summary>
        /// Gets or sets the platform the product runs on.
        /// </summary>
        public string ProductPlatform { get; set; }

        /// <summary>
        /// Gets or sets the maker of the product.
        /// </summary>
        public string ProductVendor { get; set; }
    }
}
