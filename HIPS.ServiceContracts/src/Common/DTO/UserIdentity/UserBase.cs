using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.DTO.UserIdentity
{
    /// <summary>
    /// The user a request is made for. The known types let each kind of user be sent where a
    /// UserBase is declared.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    [KnownType(typeof(LocalUser))]
    [KnownType(typeof(ProviderUser))]
    [KnownType(typeof(ResponsibleUser))]
    public abstract class UserBase
    {
        /// <summary>
        /// Gets or sets the HPI-O of the organisation the user acts for; 16 digits.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(16, 16)]
        public string AccessingHpio { get; set; }
    }
}
