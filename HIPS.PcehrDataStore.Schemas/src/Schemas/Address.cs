/*
 * Data contract for a stored address whose columns fall into three groups: the key, which aliases
 * the base Id; the InWhereArray fields that hold the address itself; and the Data fields at the
 * end that carry the state code, country name and type description beside the ids.
 */
using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas.Schemas
{
    /// <summary>
    /// A stored address of a patient.
    /// </summary>
    [Serializable]
    [KnownType(typeof(Address))]
    [DataContract]
    public class Address : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? AddressId { get { return Id; } set { Id = value; } }

        /// <summary>
        /// Every field tagged InWhereArray, down to AddressTypeId, forms one group apart from the
        /// Data fields at the end; a new address field belongs in the matching group.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string AddressLine1 { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string AddressLine2 { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string PlaceName { get; set; }

        /// <summary>
        /// AustralianStateId and InternationalStateCode sit side by side, and both can be empty,
        /// since one is nullable and the other a string.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? AustralianStateId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string InternationalStateCode { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string PostCode { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? CountryId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? AddressTypeId { get; set; }

        /// <summary>
        /// Text that sits beside AustralianStateId, CountryId and AddressTypeId; nothing in this
        /// class keeps it in step with those ids.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string AustralianStateCode { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string CountryName { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string AddressTypeDescription { get; set; }
    }
}
