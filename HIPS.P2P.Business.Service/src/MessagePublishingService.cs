using HIPS.P2P.Common;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;
using System;
using System.Collections.Generic;
using MessageStatus = HIPS.P2P.Common.MessageStatus;

namespace HIPS.P2P.Business.Service
{
    public class MessagePublishingService : MessagingServiceBase
    {
        public MessagePublishingService(UserBase userContext)
            : base(userContext)
        {
        }

        public void PublishMessages()
        {
            using (var messagePublishingService = new Resource.Esb.Service.MessagePublishingService(UserContext))
            {
                try
                {
                    var messageStatusIds = new List<MessageStatus> { MessageStatus.Inbound_Unpublished };
                    var service = new MessageReceiptService(UserContext);
                    // Only inbound messages whose response has already been delivered are
                    // published. The empty addressee and id lists, the full date range and the two
                    // zeros are passed as no-filter values for this query.
                    List<SealedMessage> sealedMessages = service.QueryInboundMessages(
                        new List<MessageAddressee>(),
                        new List<MessageAddressee>(),
                        messageStatusIds,
                        DateTime.MinValue,
                        DateTime.MaxValue,
                        new List<string>(),
                        new List<string>(),
                        0,
                        0);

                    using (var sealedMessageRepository = new SealedMessageRepository(UserContext, false))
                    {
                        foreach (var sealedMessage in sealedMessages)
                        {
                            var messageContent = service.GetInboundMessage(sealedMessage.InvocationIdentifier, true);
                            // Only the payload of the retrieved inbound message is forwarded; the
                            // sealed message supplies the rest of the envelope.
                            messagePublishingService.PublishMessage(sealedMessage, new MessageContent { Payload = messageContent.Payload });

                            // Update SealedMessage State
                            sealedMessage.MessageStatusId = (int)MessageStatus.Inbound_Published;
                            // Moving the status to MessagePublished takes the message out of the
                            // ResponseDelivered query, so a later run does not publish it again
                            // once the save succeeds. Each message is saved once it is published, so a
                            // later failure does not leave messages already sent to the bus as
                            // ResponseDelivered.
                            sealedMessageRepository.Modify(sealedMessage);
                            sealedMessageRepository.Save();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the message text is carried into the wrapped exception, so the original
                    // stack trace and exception type are dropped.
                    throw new PublishingServiceOperationException(ex.Message);
                }
            }
        }
    }
}
