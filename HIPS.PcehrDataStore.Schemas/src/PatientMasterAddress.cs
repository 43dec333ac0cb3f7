using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// Links a stored address to a patient master.
    /// </summary>
    [Serializable]
    [KnownType(typeof(PatientMasterAddress))]
    [DataContract]
    public class PatientMasterAddress : BaseSchema
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMasterAddress"/> class.
        /// </summary>
        public PatientMasterAddress()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMasterAddress"/> class for one link.
        /// </summary>
        /// <param name="patientMasterId">The patient master.</param>
        /// <param name="addressId">The address.</param>
        public PatientMasterAddress(int patientMasterId, int addressId)
        {
            PatientMasterId = patientMasterId;
            AddressId = addressId;
        }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKeyNoIdentity)]
        public int PatientMasterId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKeyNoIdentity)]
        public int AddressId { get; set; }
    }
}
