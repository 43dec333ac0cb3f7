/*
 * Abstract base holding the AccessingHpio value that LocalUser, ProviderUser and ResponsibleUser
 * all share.
 */
namespace HIPS.P2P.Common.Model.UserIdentity
{
    public abstract partial class UserBase
    {
        public string AccessingHpio { get; set; }
    }
}
