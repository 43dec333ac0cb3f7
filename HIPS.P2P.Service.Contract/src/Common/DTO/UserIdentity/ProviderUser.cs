/*
 * Identity of a user identified by a 16-character HpiI plus a family name, with optional given
 * names and the AccessingHpio inherited from UserBase. All of these rules must pass for the object
 * to be valid.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO.UserIdentity
{
    using HIPS.P2P.Service.Contract.Common.Validators;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public class ProviderUser : UserBase
    {
        /// <summary>
        /// Requires exactly 16 characters, so a 15- or 17-character value fails. The
        /// LuhnCheckDigitValidator must also pass.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(16, 16)]
        [LuhnCheckDigitValidator]
        public virtual String HpiI { get; set; }

        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(1, 100)]
        public virtual String FamilyName { get; set; }

        /// <summary>
        /// Under the Or composition, null, an empty string or any value of up to 100 characters
        /// passes.
        /// </summary>
        [DataMember(IsRequired = false)]
        [ValidatorComposition(CompositionType.Or)]
        [NotNullValidator(Negated = true)]
        [StringLengthValidator(0, 100)]
        public virtual String GivenNames { get; set; }
    }
}
