using System;
using System.Runtime.Serialization;
using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.CommonSchemas.PatientIdentifier
{
    /// <summary>
    /// A patient identified by an IHI that was validated with the HI Service, together with the
    /// demographics it was validated against.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ValidatedIhi : PatientIdentifierBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidatedIhi"/> class.
        /// </summary>
        public ValidatedIhi()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidatedIhi"/> class.
        /// </summary>
        /// <param name="ihi">The IHI.</param>
        /// <param name="ihiStatus">The status of the IHI.</param>
        /// <param name="ihiRecordStatus">The record status of the IHI.</param>
        /// <param name="ihiLastValidated">When the IHI was last validated.</param>
        /// <param name="familyName">The family name the IHI was validated with.</param>
        /// <param name="givenName">The given names the IHI was validated with.</param>
        /// <param name="dateOfBirth">The date of birth the IHI was validated with.</param>
        /// <param name="sex">The sex the IHI was validated with.</param>
        /// <param name="hospitalCode">The code of the hospital that the patient attends.</param>
        /// <param name="hospitalCodeSystem">The code system of the hospital code.</param>
        public ValidatedIhi(string ihi, IhiStatus ihiStatus, IhiRecordStatus ihiRecordStatus, DateTime ihiLastValidated, string familyName, string givenName, DateTime dateOfBirth, SexEnumerator sex, string hospitalCode, string hospitalCodeSystem)
            : base(hospitalCode, hospitalCodeSystem)
        {
            Ihi = ihi;
            IhiStatus = ihiStatus;
            IhiRecordStatus = ihiRecordStatus;
            IhiLastValidated = ihiLastValidated;
            FamilyName = familyName;
            GivenName = givenName;
            DateOfBirth = dateOfBirth;
            Sex = sex;
        }

        /// <summary>
        /// Gets or sets the IHI.
        /// </summary>
        [DataMember]
        public string Ihi { get; set; }

        /// <summary>
        /// Gets or sets the status of the IHI.
        /// </summary>
        [DataMember]
        public IhiStatus IhiStatus { get; set; }

        /// <summary>
        /// Gets or sets the record status of the IHI.
        /// </summary>
        [DataMember]
        public IhiRecordStatus IhiRecordStatus { get; set; }

        /// <summary>
        /// Gets or sets when the IHI was last validated with the HI Service.
        /// </summary>
        [DataMember]
        public DateTime IhiLastValidated { get; set; }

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
        /// Returns the IHI and the hospital, for messages and logs.
        /// </summary>
        /// <returns>The identifier as text.</returns>
        public override string ToString()
        {
            return string.Format("IHI {0} at hospital {1} ({2})", Ihi, HospitalCode, HospitalCodeSystem);
        }
    }
}
