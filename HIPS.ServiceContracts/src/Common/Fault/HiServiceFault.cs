using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.Fault
{
    /// <summary>
    /// The HI Service call the operation needed failed.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class HiServiceFault : FaultBase
    {
    }
}
