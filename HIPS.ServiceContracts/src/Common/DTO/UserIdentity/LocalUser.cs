using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO.UserIdentity
{
    /// <summary>
    /// A user identified by a local login and domain.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class LocalUser : UserBase
    {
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

        /// <summary>
        /// Gets or sets the user's login.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(1, 100)]
        public string Login { get; set; }

        /// <summary>
        /// Gets or sets the domain of the login.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(1, 100)]
        public string Domain { get; set; }
    }
}
