/*
 * Base for response messages, carrying a status followed by a list of messages; subclasses add
 * their own body members from Order 3 on.
 */
namespace HIPS.P2P.Service.Contract.Common.Message
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using HIPS.P2P.Service.Contract.Common.DTO;

    [MessageContract(WrapperNamespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.COMMON_V1)]
    public abstract class ResponseBase
    {
        /// <summary>
        /// Messages starts as an empty list so services can append to it straight away.
        /// </summary>
        public ResponseBase()
        {
            Messages = new List<Message>();
        }

        [MessageBodyMember(Order = 1)]
        public virtual ResponseStatus Status { get; set; }

        [MessageBodyMember(Order = 2)]
        public virtual List<Message> Messages { get; set; }
    }
}
