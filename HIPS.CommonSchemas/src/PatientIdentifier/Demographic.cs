using System;
using System.Runtime.Serialization;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.CommonSchemas.PatientIdentifier
{
    /// <summary>
    /// A patient identified by demographic details: names, sex, date of birth and the Medicare or
    /// DVA numbers, at a hospital.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Demographic : PatientIdentifierBase
    {
        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        [DataMember]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the given names.
        /// </summary>
        [DataMember]
        public string GivenName { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        [DataMember]
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// Gets or sets the sex.
        /// </summary>
        [DataMember]
        public SexEnumerator Sex { get; set; }

        /// <summary>
        /// Gets or sets the Medicare card number; null when not given.
        /// </summary>
        [DataMember]
        public string MedicareNumber { get; set; }

        /// <summary>
        /// Gets or sets the individual reference number on the Medicare card; null when not given.
        /// </summary>
        [DataMember]
        public string MedicareIrn { get; set; }

        /// <summary>
        /// Gets or sets the DVA file number; null when not given.
        /// </summary>
        [DataMember]
        public string DvaNumber { get; set; }

        /// <summary>
        /// Returns the names and date of birth and the hospital, for messages and logs.
        /// </summary>
        /// <returns>The identifier as text.</returns>
        public override string ToString()
        {
            return string.Format("Patient {0} {1} born {2:d} at hospital {3} ({4})", GivenName, FamilyName, DateOfBirth, HospitalCode, HospitalCodeSystem);
        }
    }
}
