using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Defines the ProviderOrganisationIdentity data transfer object(DTO)
    /// </summary>
    [HasSelfValidation]
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    public class ProviderOrganisationIdentity
    {
        /// <summary>
        /// Gets or sets the provider organisation identifier
        /// </summary>
        [DataMember(IsRequired = true)]
        [ObjectValidator(ValidateActualType = true)]
        [NotNullValidator(Ruleset = "http://torvirix.hips.p2p/validation/ruleset/send_message")]
        [IgnoreNulls]
        public ProviderOrganisationIdentifier Identifier { get; set; }

        /// <summary>
        /// Gets or sets the organisation name
        /// </summary>
        [DataMember(IsRequired = false)]
        [StringLengthValidator(1, 200)]
        [IgnoreNulls]
        public string OrganisationName { get; set; }

        /// <summary>
        /// Validate object that validates that one of identifier or organisation name must presents
        /// </summary>
        /// <param name="results">
        /// The results.
        /// </param>
        [SelfValidation]
        protected void Validate(ValidationResults results)
        {
            // An empty OrganisationName counts as absent here. That matters because IgnoreNulls
            // lets the length validator fail an empty string, but only when it is non-null, so a
            // null name relies on this check alone. Outside send_message, a name of one to two
            // hundred characters is enough without an Identifier.
            if (this.Identifier == null && string.IsNullOrEmpty(this.OrganisationName))
            {
                results.AddResult(new ValidationResult("A value must be provided for either Identifier or OrganisationName.", this, "ProviderOrganisationIdentity", string.Empty, null));
            }
        }
    }
}
