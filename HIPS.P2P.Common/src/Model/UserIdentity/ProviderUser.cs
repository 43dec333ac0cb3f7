/*
 * Describes a provider user by HPI-I, family name and given names, and inherits AccessingHpio.
 */
namespace HIPS.P2P.Common.Model.UserIdentity
{
    public partial class ProviderUser : UserBase
    {
        public virtual string HpiI { get; set; }
        public virtual string FamilyName { get; set; }
        public virtual string GivenNames { get; set; }
    }
}
