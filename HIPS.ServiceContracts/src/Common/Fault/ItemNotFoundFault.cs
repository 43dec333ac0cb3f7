using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.Fault
{
    /// <summary>
    /// An item the request names was not found.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class ItemNotFoundFault : FaultBase
    {
    }
}
