using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.Fault
{
    /// <summary>
    /// The user given with the request is not valid.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class InvalidUserFault : FaultBase
    {
    }
}
