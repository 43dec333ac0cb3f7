using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO.PatientIdentifier
{
    /// <summary>
    /// A IHI that has been validated by the HI Service.
    /// </summary>
    [KnownType(typeof(PatientIdentifierBase))]
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class ValidatedIhi : PatientIdentifierBase
    {
        /// <summary>
        /// Gets or sets the date of birth of the person.
        /// </summary>
        [DataMember(IsRequired = true)]
        [DateTimeRangeValidator("1753-01-01T00:00:00", "9999-12-31T23:59:59")]
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// Gets or sets the family name of the person.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 80)]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the given name of the person.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 80)]
        public string GivenNames { get; set; }

        /// <summary>
        /// Gets or sets the IHI for the person.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StringLengthValidator(16, 16)]
        public string Ihi { get; set; }

        /// <summary>
        /// Gets or sets the date that the IHI was validated.
        /// </summary>
        [DataMember(IsRequired = true)]
        [DateTimeRangeValidator("1753-01-01T00:00:00", "9999-12-31T23:59:59")]
        public DateTime IhiLastValidated { get; set; }

        /// <summary>
        /// Gets or sets the IHI record status.
        /// </summary>
        [DataMember(IsRequired = true)]
        [DomainValidator(HIPS.ServiceContracts.Common.IhiRecordStatus.None, Negated = true)]
        public IhiRecordStatus IhiRecordStatus { get; set; }

        /// <summary>
        /// Gets or sets the IHI status.
        /// </summary>
        [DataMember(IsRequired = true)]
        [DomainValidator(HIPS.ServiceContracts.Common.IhiStatus.None, Negated = true)]
        public IhiStatus IhiStatus { get; set; }

        /// <summary>
        /// Gets or sets the sex of the person.
        /// </summary>
        [DataMember(IsRequired = true)]
        [DomainValidator(HIPS.ServiceContracts.Common.Sex.Undefined, Negated = true)]
        public Sex Sex { get; set; }
    }
}
