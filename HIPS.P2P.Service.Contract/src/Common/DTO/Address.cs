using System;
using System.Linq;
using System.Runtime.Serialization;



namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// Contact information used to contact about patient, though this could be used for any other 
    /// entity that is being represented.  
    /// 
    /// This is based on the PCEHR AddressStucture.
    /// </summary>
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class 
        Address:PersistedDTOBase
    {
        /// <summary>
        /// The uri associated with the code.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            ContactPurposeUri
        {
            // The Address contract marks every member optional, so a peer may send any subset of
            // fields. Deserialization leaves each absent string null and each absent nullable
            // number null.
            get;
            set;
        }

        /// <summary>
        /// The code representing the type of contact; the workplace or residential
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            ContactPurposeCode
        {
            // This code is paired with ContactPurposeUri and ContactPurposeDisplayName. The three
            // are carried independently, and nothing here checks that they agree.
            get;
            set;
        }

        /// <summary>
        /// Display name of the contact purpose.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            ContactPurposeDisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// Specific type of apartment, flat, home unit or other sub-dwelling in a designated block or subdivision
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            FlatType
        {
            get;
            set;
        }

        /// <summary>
        /// Identification number of the building or sub-dwelling.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            FlatNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Descriptive name given to a building complex, or building. For example 'Queen Elizabeth Building', or 'Gateway Building'
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            AddressSiteName
        {
            get;
            set;
        }

        /// <summary>
        /// Identifier used to designate the type of level (floor)
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            LevelType
        {
            get;
            set;
        }

        /// <summary>
        /// A number used to distinguish between levels
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            LevelNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Number of street or mailing address within a street not an alphabetic range of street numbers
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            StreetNumber
        {
            // StreetNumber is a string, so values such as unit ranges or letter suffixes pass
            // through unchanged. Do not parse it as an integer.
            get;
            set;
        }

        /// <summary>
        /// This is the alphanumeric lot number.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            LotNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Name given to a street in an address
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            StreetName
        {
            get;
            set;
        }

        /// <summary>
        /// The street's type identifier, this relates to a code.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            StreetType
        {
            get;
            set;
        }

        /// <summary>
        /// An additional identifier following the StreetType, this is derived from Australia post addressing
        ///
        /// e.g. NORTH, SOUTH, EAST, WEST, UPPER, LOWER, ACCESS, etc.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            StreetSuffix
        {
            get;
            set;
        }

        /// <summary>
        /// Type of delivery point address: currently either post office box or private bag.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            PostalDeliveryType
        {
            get;
            set;
        }

        /// <summary>
        /// Number unique to a postal delivery point.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            PostalDeliveryNumber
        {
            get;
            set;
        }

        /// <summary>
        /// This is the unstructured value of an addr that technically should be structured based on the xsi.
        /// This will be a catch all of the unstructured value... 
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            UnstructuredAddressLine
        {
            // UnstructuredAddressLine holds address text that could not be split into the
            // structured fields above. It may coexist with those fields, and no rule here makes
            // either side exclusive.
            get;
            set;
        }

        /// <summary>
        /// Name of locality or suburb.
        /// 
        /// e.g. Inner City, Macquarie Fields, Edinburgh North.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            Suburb
        {
            get;
            set;
        }

        /// <summary>
        /// State or territory in Australia
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            State
        {
            get;
            set;
        }

        /// <summary>
        /// The zipcode of the area.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            Postcode
        {
            // Postcode is a string, so leading zeros survive a round trip. Converting it to a
            // number would drop them.
            get;
            set;
        }


        /// <summary>
        /// The latitude of the address.
        /// 
        /// Type: double?
        /// </summary>
        [DataMember(IsRequired=false)]
        public double? 
            Latitude
        {
            // Latitude, Longitude and Elevation are nullable, so "not supplied" stays distinct
            // from a real zero coordinate or sea-level elevation.
            get;
            set;
        }

        /// <summary>
        /// 
        /// Type: double?
        /// </summary>
        [DataMember(IsRequired=false)]
        public double? 
            Longitude
        {
            get;
            set;
        }

        /// <summary>
        /// 
        /// Type: int?
        /// </summary>
        [DataMember(IsRequired=false)]
        public int?
            Elevation
        {
            // Elevation is a whole number. Fractional elevations cannot be carried and would need
            // a contract change.
            get;
            set;
        }

    }
    
}
