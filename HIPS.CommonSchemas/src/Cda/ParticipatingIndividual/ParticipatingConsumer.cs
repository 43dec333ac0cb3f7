using System;
using System.Runtime.Serialization;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.CommonSchemas.Cda.ParticipatingIndividual
{
    /// <summary>
    /// A patient (healthcare consumer) who takes part in a CDA document.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ParticipatingConsumer
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the given names, separated by spaces.
        /// </summary>
        [DataMember]
        public string GivenNames { get; set; }

        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        [DataMember]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the name suffix.
        /// </summary>
        [DataMember]
        public string Suffix { get; set; }

        /// <summary>
        /// Gets or sets the local identifier of the patient, such as the medical record number.
        /// </summary>
        [DataMember]
        public string LocalIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the IHI of the patient.
        /// </summary>
        [DataMember]
        public string Ihi { get; set; }

        /// <summary>
        /// Gets or sets the date of birth.
        /// </summary>
        [DataMember]
        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// Gets or sets the sex.
        /// </summary>
        [DataMember]
        public SexEnumerator Sex { get; set; }
    }
}
