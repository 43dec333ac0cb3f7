using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual
{
    /// <summary>
    /// Represents a provider deemed to be a participating in the request.
    /// </summary>
    /// <remarks>
    /// Participating individuals are used to describe an individual (with address information if needed)
    /// who is participating in any of the PCEHR services.
    /// </remarks>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    [KnownType(typeof(ParticipatingIndividual))]
    [HasSelfValidation]
    public class ParticipatingProvider : ParticipatingIndividual
    {
        /// <summary>
        /// Gets or sets the HPIO for the participating provider's employer.
        /// </summary>
        /// <remarks>Must be specified for employed participants of the PCEHR system.</remarks>
        [DataMember(IsRequired = false)]
        [StringLengthValidator(16, 16)]
        [IgnoreNulls]
        public string EmployerHpio { get; set; }

        /// <summary>
        /// Gets or sets the name of the participating provider's employer.
        /// </summary>
        /// <remarks>Must be specified for employed participants of the PCEHR system.</remarks>
        [DataMember(IsRequired = false)]
        [StringLengthValidator(1, 80)]
        [IgnoreNulls]
        public string EmployerName { get; set; }

        /// <summary>
        /// Gets or sets the HPI-I for this participating provider.
        /// </summary>
        /// <remarks>MUST be specified for participating providers who possess a HPI-I.</remarks>
        [DataMember(IsRequired = false)]
        [StringLengthValidator(16, 16)]
        [IgnoreNulls]
        public string Hpii { get; set; }

        /// <summary>
        /// Cross-field rules that attribute validators cannot express; Enterprise Library runs this
        /// alongside the attribute checks and gathers every failure.
        /// </summary>
        [SelfValidation]
        protected void Validate(ValidationResults results)
        {
            // EmployerHpio and EmployerName travel as a pair: both null passes, both set passes,
            // only one set fails.
            if ((EmployerHpio == null && EmployerName != null) || (EmployerHpio != null && EmployerName == null))
            {
                results.AddResult(new ValidationResult(
                    "The EmployerHpio and EmployerName must both be specified or neither may be specified.",
                    this, "ParticipatingProvider", string.Empty, null));
            }
            // The provider needs some identifier, so at least one of Hpii and LocalIdentifier must
            // be present; an empty string counts as present here.
            if(Hpii == null && LocalIdentifier == null)
            {
                // Adds a result without returning, so one provider can report both failures at
                // once.
                results.AddResult(new ValidationResult(
                    "At least one of the Hpii and LocalIdentifier must be specified.",
                    this, "ParticipatingProvider", string.Empty, null));                
            }
        }
    }
}
