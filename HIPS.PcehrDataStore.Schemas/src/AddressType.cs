using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// An address type code list entry, such as H for a home address.
    /// </summary>
    [Serializable]
    [KnownType(typeof(AddressType))]
    [DataContract]
    public class AddressType : BaseCodeListSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? AddressTypeId { get { return Id; } set { Id = value; } }
    }
}
