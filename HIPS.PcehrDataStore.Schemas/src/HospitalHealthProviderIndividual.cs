using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// Links an individual health provider to a hospital under the identifier the hospital's own
    /// systems use for that provider.
    /// </summary>
    [Serializable]
    [KnownType(typeof(HospitalHealthProviderIndividual))]
    [DataContract]
    public class HospitalHealthProviderIndividual : BaseSchema
    {
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKeyNoIdentity)]
        public int HospitalId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKeyNoIdentity)]
        public int? HealthProviderIndividualId { get; set; }

        /// <summary>
        /// The identifier of the provider in the hospital's clinical systems.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string CisProviderIdentifier { get; set; }

        /// <summary>
        /// The hospital's patient administration system's identifier of the provider, such as the
        /// attending doctor of a visit (PV1-7).
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string PasProviderIdentifier { get; set; }

        /// <summary>
        /// The code the organisation knows the provider by, joined in by the read procedure.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string LocalProviderCode { get; set; }
    }
}
