using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.Fault
{
    /// <summary>
    /// The request was not valid; the messages say what was wrong with it.
    /// </summary>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    public class InvalidRequestFault : FaultBase
    {
        /// <summary>
        /// Gets or sets the validation messages.
        /// </summary>
        [DataMember]
        public List<DTO.Message> Messages { get; set; }
    }
}
