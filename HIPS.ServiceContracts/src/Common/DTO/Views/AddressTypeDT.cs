/*
 * Carries one address as a flat set of optional strings for the data contract serializer, covering
 * street parts, unit, locality, postal code and a Usage tag, with no checks on any value.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class AddressTypeDT
    {
        [DataMember]
        public string StreetAddressLine { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string UnitType { get; set; }

        [DataMember]
        public string UnitID { get; set; }

        [DataMember]
        public string AdditionalLocator { get; set; }

        /// <summary>
        /// Since DataMember sets no Name, the serialized element takes the lower-case property name
        /// as it stands, so renaming this property changes the wire contract.
        /// </summary>
        [DataMember]
        public string streetName { get; set; }

        [DataMember]
        public string HouseNumber { get; set; }

        [DataMember]
        public string Usage { get; set; }

        [DataMember]
        public string StreetNameType { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string DeliveryAddressLine { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string State { get; set; }

        [DataMember]
        public string PostalCode { get; set; }
    }
}
