using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A health provider individual (local provider) of a health provider organisation network,
    /// with the HPI-I and how the HI Service last validated it.
    /// </summary>
    [Serializable]
    [KnownType(typeof(HealthProviderIndividual))]
    [DataContract]
    public class HealthProviderIndividual : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? HealthProviderIndividualId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int HealthProviderOrganisationNetworkId { get; set; }

        /// <summary>
        /// The code the organisation knows the provider by.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string LocalProviderCode { get; set; }

        /// <summary>
        /// The title (hips.Title); -1 when there is none.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int TitleId { get; set; }

        /// <summary>
        /// The code of the title, joined in by the read procedure.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string Title { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string GivenNames { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string FamilyName { get; set; }

        /// <summary>
        /// The suffix (hips.Suffix); -1 when there is none.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int SuffixId { get; set; }

        /// <summary>
        /// The code of the suffix, joined in by the read procedure.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string Suffix { get; set; }

        /// <summary>
        /// The HPI-I; null when the provider has none.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string HpiI { get; set; }

        /// <summary>
        /// The HPI-I status the HI Service gave: 1 active, 2 inactive, 3 suspended.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int? HpiiStatusId { get; set; }

        /// <summary>
        /// When the HI Service last validated the HPI-I; null when it never has.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime? HpiiLastValidated { get; set; }

        /// <summary>
        /// When the provider stops being active; null while the provider stays active.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime? DeactivatedDate { get; set; }
    }
}
