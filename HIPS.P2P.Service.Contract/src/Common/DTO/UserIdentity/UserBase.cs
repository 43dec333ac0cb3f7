/*
 * Abstract base of the user identity types, holding the AccessingHpio that each subtype must
 * supply.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO.UserIdentity
{
    using HIPS.P2P.Service.Contract.Common.Validators;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The KnownType entries let DataContractSerializer accept LocalUser, ProviderUser or
    /// ResponsibleUser wherever UserBase is declared. A new subtype that is not listed here cannot
    /// be deserialized through the base type.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/2014/03")]
    [KnownType(typeof(LocalUser))]
    [KnownType(typeof(ProviderUser))]
    [KnownType(typeof(ResponsibleUser))]
    public abstract class UserBase
    {
        /// <summary>
        /// Like ProviderUser.HpiI, it must be exactly 16 characters and must also pass
        /// LuhnCheckDigitValidator.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(16, 16)]
        [LuhnCheckDigitValidator]
        public String AccessingHpio { get; set; }
    }
}
