/*
 * Schema of one code list entry that both the binary and the data contract serializers can handle,
 * keyed by the Id it inherits.
 */
using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A country code list entry.
    /// </summary>
    [Serializable]
    [KnownType(typeof(Country))]
    [DataContract]
    public class Country : BaseCodeListSchema
    {
        /// <summary>
        /// CountryId only forwards to the inherited Id, so setting either one changes both.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? CountryId { get { return Id; } set { Id = value; } }
    }
}
