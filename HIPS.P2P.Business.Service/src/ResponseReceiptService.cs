/*
 * Fetches pending transport responses from the SMD and records each one in the local database.
 * RetrieveResponses first asks the SMD for a count and stops if it is zero. Otherwise it fetches
 * that many responses in one batch. Each response then gets its own transaction: a new
 * TransportResponse row is stored, linked to the matching outbound SealedMessage when one exists,
 * and that message's status may be updated. The response is removed from the SMD inside the same
 * transaction scope before it is completed. Every SMD call is wrapped so that failures surface as
 * ScheduledServiceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.P2P.Business.Service;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Exception;
using System.Transactions;
using HIPS.P2P.Resource.Smd.Service;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;

namespace HIPS.P2P.Business.Service
{
    /// <summary>
    /// The response receipt service is a scheduled service that retrieves TransportResponses from the SMD.
    /// </summary>
    public class ResponseReceiptService : MessagingServiceBase
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="userContext"></param>
        public ResponseReceiptService(UserBase userContext)
            : base(userContext)
        {
        }


        #region Public Functions

        /// <summary>
        /// Retrieve responses.
        /// </summary>
        public void RetrieveResponses()
        {
            // The count comes from a separate zero-limit call, so the batch fetched below is sized
            // by the count seen at this moment.
            int numberOfResponses = RetrieveInboundTransportResponsesCount();

            // A zero or negative count skips all SMD retrieval and repository work.
            if (numberOfResponses > 0)
            {
                // Retrieve the responses.
                List<TransportResponse> transportResponses = BatchRetrieveInboundTransportResponses(numberOfResponses);

                // Both repositories are shared across every response in the batch and are disposed
                // only after the loop ends.
                using (var sealedMessageRepository = new SealedMessageRepository(UserContext, true))
                using (var transportResponseRepository = new TransportResponseRepository(UserContext, true))
                {
                    foreach (var transportResponse in transportResponses)
                    {
                        // Each response is committed on its own, so an exception on one response
                        // stops the loop but leaves earlier responses committed. Database work
                        // that enlisted in this scope and was not completed is rolled back when
                        // the scope is disposed.
                        using (var scope = new TransactionScope())
                        {
                            // The match uses the invocation identifier and outbound direction
                            // only. TransportResponses is loaded with the message so the
                            // final-response check below can inspect responses already recorded
                            // for it.
                            var sealedMessage = sealedMessageRepository.Get(o => o.InvocationIdentifier == transportResponse.InvocationIdentifier
                                                                        && o.MessageDirectionId == (int)Common.MessageDirection.Outbound,
                                                                        i => i.TransportResponses);

                            // Always add the responses and their children to the database (do not update the SealedMessage).
                            var newTransportResponse = new TransportResponse
                            {
                                ResponseCode = transportResponse.ResponseCode,
                                Message = transportResponse.Message,
                                DigestValue = transportResponse.DigestValue,
                                TransportResponseClassId = transportResponse.TransportResponseClassId,
                                InvocationIdentifier = transportResponse.InvocationIdentifier,
                                ReceiverOrganisationUri = transportResponse.ReceiverOrganisationUri,
                                SenderOrganisationUri = transportResponse.SenderOrganisationUri,
                                SourceOrganisationUri = transportResponse.SourceOrganisationUri,
                                ResponseTime = transportResponse.ResponseTime,
                                ResponseIdentifier = transportResponse.ResponseIdentifier,
                                SenderOrganisationId = LookupOrganisationId(transportResponse.SenderOrganisationUri),
                                ReceiverOrganisationId = LookupOrganisationId(transportResponse.ReceiverOrganisationUri),
                                TransportResponseStatusId = transportResponse.TransportResponseStatusId,
                                Final = transportResponse.Final
                            };

                            // Link the response to its SealedMessage if it exists.
                            if (sealedMessage != null)
                            {
                                // Without a matching outbound message the response is still
                                // stored, just with no SealedMessageId.
                                newTransportResponse.SealedMessageId = sealedMessage.SealedMessageId;
                            }

                            // Add metadatas relevant to the transportResponse.
                            foreach (var meta in transportResponse.TransportResponseMetadatas)
                            {
                                // Metadata entries are copied as new objects with only type and
                                // value, so none of the retrieved entities are attached to the
                                // repository.
                                var newMeta = new TransportResponseMetadata
                                {
                                    MetadataType = meta.MetadataType,
                                    MetadataValue = meta.MetadataValue
                                };

                                newTransportResponse.TransportResponseMetadatas.Add(newMeta);
                            }

                            // The response is added before the status check. That is why the check
                            // below excludes the new response's own id when it looks for an
                            // earlier final response.
                            transportResponseRepository.Add(newTransportResponse);

                            // the sealed message may be null for some valid cases eg. MessagesFinalisedMessage
                            if (sealedMessage != null)
                            {
                                // The digest is compared only for the Success branch. For example,
                                // a final Success response whose digest matches gives
                                // Outbound_Acknowledged, while a final Success response with a
                                // different digest falls through to Outbound_Responded.
                                bool responseDigestEqualsMessageDigest = newTransportResponse.DigestValue == sealedMessage.DigestValue;

                                // only update the sealed message if an final response has not been recorded yet
                                if (!sealedMessage.TransportResponses.Any(o => o.Final && o.TransportResponseId != newTransportResponse.TransportResponseId))
                                {
                                    // The branches are tried in order, so a non-final response
                                    // marks the message Outbound_Failed whatever its class.
                                    if (!newTransportResponse.Final)
                                    {
                                        sealedMessage.MessageStatusId = (int)Common.MessageStatus.Outbound_Failed;
                                    }
                                    else if (newTransportResponse.TransportResponseClassId == (int)Common.TransportResponseClass.Error ||
                                        newTransportResponse.TransportResponseClassId == (int)Common.TransportResponseClass.Error)
                                    {
                                        // Reached only for final responses whose class is Error.
                                        sealedMessage.MessageStatusId = (int)Common.MessageStatus.Outbound_Failed;
                                    }
                                    else if (newTransportResponse.TransportResponseClassId == (int)Common.TransportResponseClass.Success &&
                                        newTransportResponse.Final && responseDigestEqualsMessageDigest)
                                    {
                                        sealedMessage.MessageStatusId = (int)Common.MessageStatus.Outbound_Acknowledged;
                                    }
                                    else
                                    {
                                        // This branch covers final responses that are neither
                                        // Error nor a Success with a matching digest.
                                        sealedMessage.MessageStatusId = (int)Common.MessageStatus.Outbound_Responded;
                                    }

                                    // The message is modified only when no other final response is
                                    // already recorded for it. Once a final status is set, later
                                    // responses are stored but leave the message status unchanged.
                                    sealedMessageRepository.Modify(sealedMessage);
                                }
                            }

                            // Flag records as having been processed in the SMD.
                            RemoveTransportResponse(transportResponse);

                            // Completing after the SMD removal means a failed removal throws
                            // first, so the scope is not completed.
                            scope.Complete();
                        }
                    }
                }
            }
        }
        #endregion


        #region Private Functions

        /// <summary>
        /// Query the SMD for the number of TransportResponses available.
        /// </summary>
        /// <returns></returns>
        private int RetrieveInboundTransportResponsesCount()
        {
            try
            {
                using (var transportResponseRetrievalService = new TransportResponseRetrievalService(UserContext))
                {
                    int count;
                    // A limit of zero is passed, and only the value of the out parameter is used
                    // here. The returned result is discarded.
                    transportResponseRetrievalService.Retrieve(0, out count);

                    return count;
                }
            }
            catch (Exception ex)
            {
                // Only the message text is carried into the new exception, so the original
                // exception type and stack trace are not kept.
                throw new ScheduledServiceException(ex.Message);
            }
        }

        /// <summary>
        /// Retrieve multiple transport responses.
        /// </summary>
        /// <param name="limit">The max number of responses to get.</param>
        /// <returns>A list of the TransportResponses retrieved.</returns>
        private List<TransportResponse> BatchRetrieveInboundTransportResponses(int limit)
        {
            // A new retrieval service is created here, separate from the one used for the count
            // and from the ones used for each removal.
            using (var transportResponseRetrievalService = new TransportResponseRetrievalService(UserContext))
            {
                try
                {
                    int responseCount;
                    var responses = transportResponseRetrievalService.Retrieve(limit, out responseCount);

                    // The out count is ignored, and the list returned is whatever the service's
                    // Result holds for this limit.
                    return responses.Result;
                }
                catch (Exception ex)
                {
                    throw new ScheduledServiceException(ex.Message);
                }
                finally
                {
                    // The finally block audits the retrieval on both success and failure, after
                    // the exception is rethrown or the value is returned. An exception thrown by
                    // auditing would replace either outcome.
                    var audit = new ResourceAuditService(UserContext);
                    audit.AuditTransportResponseRetrieval(transportResponseRetrievalService);
                }
            }
        }

        /// <summary>
        /// Removes a transport response from the SMD.
        /// </summary>
        /// <param name="transportResponse">The TransportResponse to remove.</param>
        private void RemoveTransportResponse(TransportResponse transportResponse)
        {
            using (var transportResponseRetrievalService = new TransportResponseRetrievalService(UserContext))
            {
                try
                {
                    // Responses are removed from the SMD one at a time, each with its own service
                    // instance and audit entry. That keeps the removal inside the caller's
                    // per-response transaction scope.
                    transportResponseRetrievalService.Remove(new List<TransportResponse>() { transportResponse });
                }
                catch (Exception ex)
                {
                    throw new ScheduledServiceException(ex.Message);
                }
                finally
                {
                    // The audit is recorded whether or not the removal succeeded.
                    var audit = new ResourceAuditService(UserContext);
                    audit.AuditTransportResponseRetrieval(transportResponseRetrievalService);
                }
            }
        }

        /// <summary>
        /// Gets the IsProvider organisation id
        /// </summary>
        /// <param name="uri"></param>
        /// <returns>null if provider organisation doesn't exist</returns>
        private int? LookupOrganisationId(string uri)
        {
            // A new service instance is created on every lookup, which happens twice per stored
            // response, once for the sender and once for the receiver.
            var pos = new ProviderOrganisationService(UserContext);

            var org = pos.GetLocalProviderOrganisation(uri, true);

            if (org != null)
                return org.ProviderOrganisationId;

            // A null id is stored as-is on the new TransportResponse when no local provider
            // organisation matches the URI.
            return null;
        }
        #endregion
    }
}
