using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A patient whose IHI or PCEHR lookup for an organisation could not be completed and waits for
    /// the IHI clean-up to try again.
    /// </summary>
    [Serializable]
    [KnownType(typeof(PendingIhiPcehrLookup))]
    [DataContract]
    public class PendingIhiPcehrLookup : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? PendingIhiPcehrLookupId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? PatientMasterId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? HealthProviderOrganisationId { get; set; }
    }
}
