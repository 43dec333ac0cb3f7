/*
 * Moves inbound transport responses out of the undelivered state. Each one is either marked
 * expired once its delivery window has passed, or handed to the SMD delivery service and marked
 * delivered. Its sealed message, if still only received, then moves to unpublished or failed
 * according to the response class. All changes are saved together after the loop.
 */
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Data.DataAccess.Repository;
using System;
using MessageStatus = HIPS.P2P.Common.MessageStatus;
using MessageDirection = HIPS.P2P.Common.MessageDirection;
using TransportResponseStatus = HIPS.P2P.Common.TransportResponseStatus;
using TransportResponseClass = HIPS.P2P.Common.TransportResponseClass;

namespace HIPS.P2P.Business.Service
{
    public class ResponseDeliveryService : MessagingServiceBase
    {
        public ResponseDeliveryService(UserBase userContext)
            : base(userContext)
        {
        }

        public void DeliverResponses()
        {
            var setting = new SettingService();
            // The timeout is in seconds, counted from each response's ResponseTime: with 300 and a
            // ResponseTime of 10:00:00, a run at 10:05:01 expires the response instead of
            // delivering it.
            int timeout = setting.GetResponseDeliveryIntervalTimeoutPeriod();

            using (var transportResponseRepository = new TransportResponseRepository(UserContext, false))
            {
                // Only inbound responses still undelivered are picked up; the sealed message and
                // payload chain are loaded because delivery and the status step below read through
                // them.
                foreach (TransportResponse transportResponse in transportResponseRepository.List(t => t.TransportResponseStatusId == (int)TransportResponseStatus.Inbound_Undelivered && t.SealedMessage.MessageDirectionId == (int)MessageDirection.Inbound,
                    t => t.SealedMessage,
                    t => t.SealedMessage.MessagePayload,
                    t => t.SealedMessage.MessagePayload.PayloadScheme))
                {
                    if (DateTime.Now > transportResponse.ResponseTime.AddSeconds(timeout))
                    {
                        transportResponse.TransportResponseStatusId = (int)TransportResponseStatus.Inbound_Expired;
                    }
                    else
                    {
                        using (var service = new Resource.Smd.Service.TransportResponseDeliveryService(UserContext))
                        {
                            try
                            {
                                service.Deliver(transportResponse);
                                transportResponse.TransportResponseStatusId = (int)TransportResponseStatus.Inbound_Delivered;
                            }
                            catch (Exception ex)
                            {
                                Log.Exception(UserContext, ex);
                                // A failed delivery skips the status changes and Modify, so the
                                // response stays undelivered and is tried again on a later run
                                // until it expires; the finally block still audits the attempt.
                                continue;
                            }
                            finally
                            {
                                // Audit
                                var auditService = new ResourceAuditService(UserContext);
                                auditService.AuditTransportResponseDelivery(transportResponse, service);
                            }
                        }
                    }

                    // Expired responses also reach this step, so a Success response moves its
                    // message to Inbound_Unpublished, the status the publishing service queries,
                    // even though it was never delivered.
                    if (transportResponse.SealedMessage.MessageStatusId == (int)MessageStatus.Inbound_Received)
                    {
                        if (transportResponse.TransportResponseClassId == (int)TransportResponseClass.Success)
                        {
                            transportResponse.SealedMessage.MessageStatusId = (int)MessageStatus.Inbound_Unpublished;
                        }
                        else
                        {
                            transportResponse.SealedMessage.MessageStatusId = (int)MessageStatus.Inbound_Failed;
                        }
                    }

                    transportResponseRepository.Modify(transportResponse);
                }

                // One Save for the whole batch, after every response has been marked.
                transportResponseRepository.Save();
            }
        }
    }
}
