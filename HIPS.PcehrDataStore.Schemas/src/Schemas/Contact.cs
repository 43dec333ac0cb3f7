using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas.Schemas
{
    /// <summary>
    /// A stored contact detail of a patient, such as a telephone number.
    /// </summary>
    [Serializable]
    [KnownType(typeof(Contact))]
    [DataContract]
    public class Contact : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? ContactId { get { return Id; } set { Id = value; } }

        /// <summary>
        /// The contact detail as given, such as the telephone number.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Detail { get; set; }
    }
}
