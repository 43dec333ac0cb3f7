/*
 * Describes a local user by family name, given names, login and domain, and inherits AccessingHpio
 * from UserBase.
 */
namespace HIPS.P2P.Common.Model.UserIdentity
{
    public partial class LocalUser : UserBase
    {
        public virtual string FamilyName { get; set; }

        public virtual string GivenNames { get; set; }

        public virtual string Login { get; set; }

        public virtual string Domain { get; set; }
    }
}
