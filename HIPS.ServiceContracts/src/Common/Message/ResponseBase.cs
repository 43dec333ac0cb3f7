using System.Collections.Generic;
using System.ServiceModel;

namespace HIPS.ServiceContracts.Common.Message
{
    /// <summary>
    /// Base of every response message: the outcome and the messages that explain it.
    /// </summary>
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Namespace)]
    public abstract class ResponseBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseBase"/> class with no messages.
        /// </summary>
        protected ResponseBase()
        {
            Messages = new List<DTO.Message>();
        }

        /// <summary>
        /// Gets or sets the outcome of the operation.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public ResponseStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the messages about the outcome.
        /// </summary>
        [MessageBodyMember(Order = 2)]
        public List<DTO.Message> Messages { get; set; }
    }
}
