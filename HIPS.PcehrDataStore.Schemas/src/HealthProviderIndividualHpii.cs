/*
 * Only the three DataMember properties take part in DataContract serialization; all are tagged as
 * Data columns and none as a key.
 */
using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// The health provider individual of a network that holds an HPI-I.
    /// </summary>
    [Serializable]
    [KnownType(typeof(HealthProviderIndividualHpii))]
    [DataContract]
    public class HealthProviderIndividualHpii : BaseSchema
    {

        /// <summary>
        /// Nullable, so null can stand for no individual; the network id below is a plain int and
        /// reads 0 when unset.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public int? HealthProviderIndividualId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public int HealthProviderOrganisationNetworkId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string HpiI { get; set; }
    }
}
