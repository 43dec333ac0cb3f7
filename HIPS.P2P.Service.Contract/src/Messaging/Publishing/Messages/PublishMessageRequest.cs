/*
 * Request body for publishing a message, pairing its sealed metadata with its binary content. Both
 * parts must be non-null, and unlike the other requests this type does not derive from
 * RequestBase.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Messaging.Publishing.Messages
{
  [MessageContract(WrapperNamespace = "http://torvirix.hips.p2p/2014/03/messaging/publishing")]
  public class PublishMessageRequest
  {
    [MessageBodyMember(Order = 1)]
    [NotNullValidator]
    public SealedMessage Metadata { get; set; }

    [MessageBodyMember(Order = 2)]
    [NotNullValidator]
    public BinaryMessageContent Content { get; set; }
  }
}
