using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// What a health provider organisation knows of a patient's PCEHR: whether the PCEHR is
    /// advertised and whether the patient disclosed it to the organisation.
    /// </summary>
    [Serializable]
    [KnownType(typeof(HealthProviderOrganisationPatient))]
    [DataContract]
    public class HealthProviderOrganisationPatient : BaseSchema
    {

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKeyNoIdentity)]
        public int HealthProviderOrganisationId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKeyNoIdentity)]
        public int? PatientMasterId { get; set; }

        /// <summary>
        /// Three states: null means unknown, which differs from false.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public bool? PcehrAdvertised { get; set; }

        /// <summary>
        /// True when the patient disclosed the existence of a PCEHR to the organisation.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public bool PcehrDisclosed { get; set; }
    }
}
