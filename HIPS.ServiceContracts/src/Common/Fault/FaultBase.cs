using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.Fault
{
    /// <summary>
    /// Base of the faults the services return; the fault type says which kind of failure it was.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public abstract class FaultBase
    {
        /// <summary>
        /// Gets or sets the message describing the failure.
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the identifier under which the failure was logged.
        /// </summary>
        [DataMember]
        public string FaultIdentifier { get; set; }
    }
}
