/*
 * Serializable, data-contract row holding a patient master's earlier IHI and its two statuses for
 * one network, mapped to table columns by the attributes.
 */
using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// The IHI and statuses a patient master had before a change.
    /// </summary>
    [Serializable]
    [KnownType(typeof(PatientMasterIhiHistory))]
    [DataContract]
    public class PatientMasterIhiHistory : BaseSchema
    {
        /// <summary>
        /// Reads and writes the base schema's Id, so this key and Id are always the same value.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? PatientMasterIhiHistoryId { get { return Id; } set { Id = value; } }

        /// <summary>
        /// Not nullable, so an unset patient master reads as 0 rather than null.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int PatientMasterID { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Ihi { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int IhiRecordStatusId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int IhiStatusId { get; set; }

        /// <summary>
        /// IHIs are held per network, as in PatientMasterIhi, so the earlier IHI belongs to this
        /// network.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int HealthProviderOrganisationNetworkId { get; set; }
    }
}
