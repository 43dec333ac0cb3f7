using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO.PatientIdentifier
{
    /// <summary>
    /// Represents a consumer demographic provided by the hospital administrative system.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Demographics consist of a set of consumer attributes that were provided by the hospital administrative
    /// system or a consumer.
    /// The demographic is used to find the consumer in the index service and to locate the consumer's record.
    /// </para>
    /// <para>
    /// The PCEHR system must allow the caller to perform an EUA to locate a consumer record index entry using
    /// only the following values from the demographic:
    /// - family name
    /// - first given name
    /// - date of birth
    /// - sex
    /// - primary of secondary identification number
    /// </para>
    /// </remarks>
    [KnownType(typeof(PatientIdentifierBase))]
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    [HasSelfValidation]
    public class Demographic : PatientIdentifierBase
    {
        /// <summary>
        /// Gets or sets the date of birth of the consumer.
        /// </summary>
        [DataMember(IsRequired = true)]
        [DateTimeRangeValidator("1753-01-01T00:00:00", "9999-12-31T23:59:59")]
        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// Gets or sets the DVA number for the consumer.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DvaNumber { get; set; }

        /// <summary>
        /// Gets or sets the family name of the consumer.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the first given name of the consumer.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        public string GivenName { get; set; }

        /// <summary>
        /// Gets or sets the medicare IRN for the consumer.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string MedicareIrn { get; set; }

        /// <summary>
        /// Gets or sets the medicare number of the consumer.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string MedicareNumber { get; set; }

        /// <summary>
        /// Gets or sets the sex of the consumer.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        public Sex Sex { get; set; }

        /// <summary>
        /// Runs with the attribute validators, so every failure is collected together instead of
        /// stopping at the first.
        /// </summary>
        [SelfValidation]
        protected void Validate(ValidationResults results)
        {
            // Requires at least one identification number for the index lookup. IsNullOrEmpty
            // treats an empty string as absent, so "" for both fails. A DvaNumber alone is enough,
            // and MedicareIrn is never checked here.
            if (string.IsNullOrEmpty(DvaNumber) && string.IsNullOrEmpty(MedicareNumber))
            {
                // Reported against the whole Demographic, not a single field, because neither
                // number is wrong alone.
                results.AddResult(new ValidationResult(
                    "At least one of the DvaNumber and MedicareNumber must be specified.",
                    this, "Demographic", string.Empty, null));                
            }
        }
    }
}
