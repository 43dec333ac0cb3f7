namespace HIPS.HL7.Common.DataStructure
{
    /// <summary>
    /// XAD, extended address: a postal address and the kind of address it is.
    /// </summary>
    public class XAD : HL7DataStructure
    {
        /// <summary>
        /// Gets or sets the street address (XAD-1).
        /// </summary>
        public string streetaddress
        {
            get { return GetText(1); }
            set { SetText(1, value); }
        }

        /// <summary>
        /// Gets or sets the other designation (XAD-2), the second line of the address.
        /// </summary>
        public string otherdesignation
        {
            get { return GetText(2); }
            set { SetText(2, value); }
        }

        /// <summary>
        /// Gets or sets the city (XAD-3), in Australia the suburb or town.
        /// </summary>
        public string city
        {
            get { return GetText(3); }
            set { SetText(3, value); }
        }

        /// <summary>
        /// Gets or sets the state or province (XAD-4).
        /// </summary>
        public string stateorprovince
        {
            get { return GetText(4); }
            set { SetText(4, value); }
        }

        /// <summary>
        /// Gets or sets the zip or postal code (XAD-5).
        /// </summary>
        public string ziporpostalcode
        {
            get { return GetText(5); }
            set { SetText(5, value); }
        }

        /// <summary>
        /// Gets or sets the country (XAD-6).
        /// </summary>
        public string country
        {
            get { return GetText(6); }
            set { SetText(6, value); }
        }

        /// <summary>
        /// Gets or sets the address type (XAD-7, HL7 table 0190), for example H for home.
        /// </summary>
        public string addresstype
        {
            get { return GetText(7); }
            set { SetText(7, value); }
        }
    }
}
