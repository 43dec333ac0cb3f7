/*
 * Describes a responsible user by identifier and name, and inherits AccessingHpio.
 */
namespace HIPS.P2P.Common.Model.UserIdentity
{
    public partial class ResponsibleUser : UserBase
    {
        public virtual string Identifier { get; set; }
        public virtual string Name { get; set; }
    }
}
