using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Defines HIPS.P2P.Service.Contract.Common.DTO.ProviderIndividualIdentity data transfer object(DTP)
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), HasSelfValidation]
    public class ProviderIndividualIdentity
    {
        /// <summary>
        ///     Gets or sets the identity of the provider individual
        /// </summary>
        [DataMember(IsRequired = true)]
        [ObjectValidator(ValidateActualType = true)]
        [NotNullValidator(Ruleset = "http://torvirix.hips.p2p/validation/ruleset/send_message")]
        [IgnoreNulls]
        public ProviderIndividualIdentifier Identifier { get; set; }

        /// <summary>
        ///     Gets or sets the individual name detail
        /// </summary>
        [DataMember(IsRequired = false)]
        [ObjectValidator]
        [IgnoreNulls]
        public IndividualName Name { get; set; }

        /// <summary>
        /// Validate object that validates that one of identifier or individual name must presents
        /// </summary>
        /// <param name="results">
        /// The results.
        /// </param>
        [SelfValidation]
        protected void Validate(ValidationResults results)
        {
            // Both members carry IgnoreNulls, so a missing Identifier or Name raises no error of
            // its own. This check is what makes at least one of them mandatory. Under the
            // send_message ruleset, the NotNullValidator also requires Identifier, whatever the
            // Name holds.
            if (this.Identifier == null && this.Name == null )
            {
                // The error is keyed to the type name rather than to a single member, because
                // neither member alone is at fault.
                results.AddResult(new ValidationResult("A value must be provided for either Identifier or Name.", this, "ProviderIndividualIdentity", string.Empty, null));
            }
        }
    }
}
