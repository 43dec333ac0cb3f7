using System;
using System.Runtime.Serialization;
using HIPS.Base.Schemas;
using HIPS.Base.Schemas.Enumerators;

namespace HIPS.PcehrDataStore.Schemas
{
    /// <summary>
    /// The IHI of a patient master within one health provider organisation network, with the
    /// statuses the last lookup gave it.
    /// </summary>
    [Serializable]
    [KnownType(typeof(PatientMasterIhi))]
    [DataContract]
    public class PatientMasterIhi : BaseSchema
    {
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKeyNoIdentity)]
        public int? PatientMasterId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.PrimaryKeyNoIdentity)]
        public int? HealthProviderOrganisationNetworkId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string Ihi { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int IhiStatusId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int IhiRecordStatusId { get; set; }

        /// <summary>
        /// The IHI when its statuses allow it to be used; null otherwise.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string UsableIhi { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string RegisteredFamilyName { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public string RegisteredGivenName { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public int RegisteredSexId { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime? RegisteredDateOfBirth { get; set; }

        /// <summary>
        /// Null when the IHI has never been validated.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.InWhereArray)]
        public DateTime? DateLastValidated { get; set; }

        /// <summary>
        /// Read from the patient master; used to look for duplicate patients.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string MedicareNumber { get; set; }

        /// <summary>
        /// The Medicare individual reference number, read from the patient master.
        /// </summary>
        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string MedicareNumberSequence { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public string DvaNumber { get; set; }

        [DataMember]
        [DataBaseInfoAttributes(DatabaseColumnType.Data)]
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// The lookup request XML, kept for the alerts the update raises; not stored here.
        /// </summary>
        [DataMember]
        public string Request { get; set; }

        /// <summary>
        /// The lookup response XML, kept for the alerts the update raises; not stored here.
        /// </summary>
        [DataMember]
        public string Response { get; set; }
    }
}
