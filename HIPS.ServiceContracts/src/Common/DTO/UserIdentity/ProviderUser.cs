using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO.UserIdentity
{
    /// <summary>
    /// A user identified by a healthcare provider identifier and name.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class ProviderUser : UserBase
    {
        /// <summary>
        /// Gets or sets the user's HPI-I; 16 digits.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(16, 16)]
        public string HpiI { get; set; }

        /// <summary>
        /// Gets or sets the user's family name.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(1, 100)]
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the user's given names; may be left out.
        /// </summary>
        [DataMember(IsRequired = false)]
        [ValidatorComposition(CompositionType.Or)]
        [NotNullValidator(Negated = true)]
        [StringLengthValidator(0, 100)]
        public string GivenNames { get; set; }
    }
}
