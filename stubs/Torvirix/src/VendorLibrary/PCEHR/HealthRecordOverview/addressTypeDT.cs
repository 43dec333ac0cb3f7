// Stand-in for the Torvirix vendor library (PCEHR): the addressTypeDT type of the
// HealthRecordOverview interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.HealthRecordOverview
{
    /// <summary>
    /// An address.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/view/healthRecordOverview/1.0")]
    public class addressTypeDT
    {
        /// <summary>
        /// Gets or sets the street address line.
        /// </summary>
        public string streetAddressLine { get; set; }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        public string country { get; set; }

        /// <summary>
        /// Gets or sets the kind of unit.
        /// </summary>
        public string unitType { get; set; }

        /// <summary>
        /// Gets or sets the unit number.
        /// </summary>
        public string unitID { get; set; }

        /// <summary>
        /// Gets or sets a further locator.
        /// </summary>
        public string additionalLocator { get; set; }

        /// <summary>
        /// Gets or sets the street name.
        /// </summary>
        public string streetName { get; set; }

        /// <summary>
        /// Gets or sets the house number.
        /// </summary>
        public string houseNumber { get; set; }

        /// <summary>
        /// Gets or sets the use of the address.
        /// </summary>
        public string usage { get; set; }

        /// <summary>
        /// Gets or sets the kind of street.
        /// </summary>
        public string streetNameType { get; set; }

        /// <summary>
        /// Gets or sets the direction of the street.
        /// </summary>
        public string direction { get; set; }

        /// <summary>
        /// Gets or sets the delivery address line.
        /// </summary>
        public string deliveryAddressLine { get; set; }

        /// <summary>
        /// Gets or sets the city or suburb.
        /// </summary>
        public string city { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public string state { get; set; }

        /// <summary>
        /// Gets or sets the postcode.
        /// </summary>
        public string postalCode { get; set; }
    }
}
