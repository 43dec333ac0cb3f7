using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// A patient at one hospital: the hospital's medical record number (MRN) of a patient master.
    /// Episodes belong to it.
    /// </summary>
    [Serializable]
    [KnownType(typeof(HospitalPatient))]
    [DataContract]
    public class HospitalPatient : BaseSchema
    {
        /// <summary>
        /// Only wraps the base Id, so both stay in step; the database generates the key.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKey)]
        public int? PatientId { get { return Id; } set { Id = value; } }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int HospitalId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int PatientMasterId { get; set; }

        /// <summary>
        /// The MRN the hospital knows the patient by.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Mrn { get; set; }
    }
}
