/*
 * Adds no members; it carries only the inherited AccessingHpio, but it stays a distinct subtype in
 * serialized messages.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO.UserIdentity
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public class ResponsibleUser : UserBase
    {
    }
}
