/*
 * Holds one health provider organisation row as a serialisable data contract: its name and Hpio,
 * an authorised employee's name and user id, three certificate serials, two boolean flags and a
 * network id. Every property except the key is tagged InWhereArray, and the key reuses the
 * inherited Id.
 */
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

using System;
using System.Runtime.Serialization;

namespace HIPS.PcehrDataStore.Schemas
{
    [Serializable]
    [KnownType(typeof(HealthProviderOrganisation))]
    [DataContract]
    public class HealthProviderOrganisation : BaseCodeListSchema
    {
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string AuthorisedEmployeeName { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string AuthorisedEmployeeUserId { get; set; }

        /// <summary>
        /// Tagged PrimaryKeyNoIdentity, unlike the PrimaryKey tag used by DocumentFormat and
        /// HpiiLookupAudit; it reads and writes the inherited Id.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKeyNoIdentity)]
        public new int? HealthProviderOrganisationId { get { return Id; } set { Id = value; } }

        /// <summary>
        /// A plain int, so it is 0 until set.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int HealthProviderOrganisationNetworkId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string HiCertSerial { get; set; }

        /// <summary>
        /// Non-nullable, so a new instance holds false here and in PcehrCsp rather than an unknown
        /// state.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public Boolean HiCsp { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Hpio { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string HpoCertSerial { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Name { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string PcehrCertSerial { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public Boolean PcehrCsp { get; set; }
    }
}
