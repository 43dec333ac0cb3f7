/*
 * Has no members and exists only so binary and CDA content packages can be handled under one base
 * type.
 */
namespace HIPS.P2P.Common.Model
{
    public abstract class MessageContentPackageBase
    {
    }
}
