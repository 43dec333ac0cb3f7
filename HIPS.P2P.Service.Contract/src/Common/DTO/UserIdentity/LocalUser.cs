/*
 * Identity of a user known by a login and a domain, in addition to the AccessingHpio inherited
 * from UserBase. FamilyName, Login and Domain must be present in the serialized message and must
 * be 1–100 characters. The virtual properties allow a subclass to override them.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO.UserIdentity
{
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public class LocalUser : UserBase
    {
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(1, 100)]
        public virtual String FamilyName { get; set; }

        /// <summary>
        /// The Or composition passes if either inner validator passes: a null passes the negated
        /// NotNull check, and an empty or short string passes the 0–100 length check. So null and
        /// "" are both accepted, but a 101-character value fails.
        /// </summary>
        [DataMember(IsRequired = false)]
        [ValidatorComposition(CompositionType.Or)]
        [NotNullValidator(Negated = true)]
        [StringLengthValidator(0, 100)]
        public virtual String GivenNames { get; set; }

        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(1, 100)]
        public virtual String Login { get; set; }

        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(1, 100)]
        public virtual String Domain { get; set; }
    }
}
