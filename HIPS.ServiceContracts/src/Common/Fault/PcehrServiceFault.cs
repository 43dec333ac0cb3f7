using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.Fault
{
    /// <summary>
    /// The PCEHR system call the operation needed failed.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class PcehrServiceFault : FaultBase
    {
    }
}
