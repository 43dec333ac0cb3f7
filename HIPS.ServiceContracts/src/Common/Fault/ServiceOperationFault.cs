using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.Fault
{
    /// <summary>
    /// The operation failed for a reason other than the request.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class ServiceOperationFault : FaultBase
    {
        /// <summary>
        /// Gets or sets a description of the failure.
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the type of the failure, such as the outcome reported or the exception
        /// type.
        /// </summary>
        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the code of the failure.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets further details of the failure.
        /// </summary>
        [DataMember]
        public string Details { get; set; }
    }
}
