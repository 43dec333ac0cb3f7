using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// The record of a PCEHR disclosure indicator being set or cleared for a patient at an
    /// organisation, with the audit information the caller gave.
    /// </summary>
    [Serializable]
    [KnownType(typeof(DisclosureAudit))]
    [DataContract]
    public class DisclosureAudit : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? DisclosureAuditId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int HealthProviderOrganisationId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int PatientMasterId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public bool PcehrDisclosed { get; set; }

        /// <summary>
        /// The audit information the caller supplied, such as a scanned consent form.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public byte[] AuditInformation { get; set; }
    }
}
