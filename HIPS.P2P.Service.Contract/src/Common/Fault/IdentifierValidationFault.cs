/*
 * Adds no members beyond the base; its type alone distinguishes this fault.
 */
using System.Runtime.Serialization;

namespace HIPS.P2P.Service.Contract.Common.Fault
{
    [DataContract(Namespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.COMMON_V1)]
    public class IdentifierValidationFault : FaultBase
    {

    }
}
