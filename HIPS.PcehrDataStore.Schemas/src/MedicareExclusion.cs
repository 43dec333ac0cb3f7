/*
 * Represents one Medicare number in an exclusion list as a serialisable data contract, with
 * MedicareExclusionId as a PrimaryKeyNoIdentity key over the inherited Id.
 */
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

using System;
using System.Runtime.Serialization;

namespace HIPS.PcehrDataStore.Schemas
{
    [Serializable]
    [KnownType(typeof(MedicareExclusion))]
    [DataContract]
    public class MedicareExclusion : BaseListSchema
    {
        private string medicareNumber;

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKeyNoIdentity)]
        public new int? MedicareExclusionId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string MedicareNumber
        {
            get
            {
                return medicareNumber;
            }
            set
            {
                // Writes through the inherited Set helper, passing the property expression and the
                // backing field, instead of assigning medicareNumber directly.
                Set(() => MedicareNumber, ref medicareNumber, value);
            }
        }
    }
}
