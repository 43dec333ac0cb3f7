/*
 * Polls stored outbound sealed messages and moves each sendable one through identifier checks,
 * interaction record selection, certificate checks, optional CDA repackaging, signing, encryption
 * and delivery. It also lets callers create, query, read, retry and abort outbound messages.
 * DeliverMessages drives the per-message path through GetProviderOrganisationHpio,
 * GetProviderIndividualIdentifier, RepackageMessagePayload, GetEncryptedPayload and
 * DeliverMessage, all sharing one repository that is saved once after the loop. Message status is
 * the shared state: a retry adds a new Outbound_Undelivered row for the poller and marks the old
 * one Outbound_Retried, which queries then hide. DeliverMessage moves a message to
 * Outbound_Delivered, and later polls only check such messages for expiry.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Torvirix.SMD2010.SMD;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.SM.SMD;
using ModelExtensions = HIPS.P2P.Common.Extensions.ModelExtensions;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Data.DataAccess.Repository;
using HIPS.P2P.Data.DataAccess.Utility;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Resource.Hips.Service;
using HIPS.P2P.Resource.Smd.Service;
using System.Transactions;
using MessageStatus = HIPS.P2P.Common.MessageStatus;
using MessageDirection = HIPS.P2P.Common.MessageDirection;
using PayloadPackaging = HIPS.P2P.Common.PayloadPackaging;
using DeliverStatusType = HIPS.SMD.Service.Contract.Types.Smd.DeliverStatusType;

#endregion

namespace HIPS.P2P.Business.Service
{
    /// <summary>
    /// Manages the delivery and processing of messages, including polling for and 
    /// invoking deliveries of outbound messages.
    /// </summary>
    public class MessageDeliveryService : MessagingServiceBase
    {
        public MessageDeliveryService(UserBase userContext) : base(userContext) { }

        /// <summary>
        /// Triggers the delivery of any pending outbound deliveries, and 
        /// performs actions on behalf of the sender.
        /// </summary>
        /// <remarks>Caution is needed as outbound transport responses require processing as well.</remarks>
        public void DeliverMessages()
        {
            // One repository instance holds every loaded message for the whole pass, and its Save
            // after the loop is the single write for that pass.
            using (SealedMessageRepository repo = new SealedMessageRepository(UserContext, false))
            {
                // Only Outbound_Undelivered and Outbound_Delivered rows are loaded. The include
                // paths bring in the payload, both parties' identifiers, HPI-O statuses and names,
                // and the receiver's interaction records with scheme, delegate and service
                // interface. They also load the message's current interaction record and its
                // transport responses, all of which the loop below reads.
                List<SealedMessage> messages =
                    repo.List(
                        m1 =>
                        m1.MessageStatusId == (int)MessageStatus.Outbound_Undelivered || m1.MessageStatusId == (int)MessageStatus.Outbound_Delivered,
                        m => m.MessagePayload,
                        m => m.MessagePayload.PayloadScheme,
                        m => m.MessagePayload.SenderOrganisation.ProviderOrganisationIdentifiers.Select(p => p.ProviderIdentifierType),
                        m => m.MessagePayload.SenderOrganisation.ProviderOrganisationHpios.Select(p => p.ProviderIdentifierStatus),
                        m => m.MessagePayload.SenderIndividual.ProviderIndividualIdentifiers.Select(p => p.ProviderIdentifierType),
                        m => m.MessagePayload.SenderIndividual.ProviderIndividualHpiis.Select(p => p.ProviderIdentifierStatus),
                        m => m.MessagePayload.SenderIndividual.ProviderIndividualNames,
                        m => m.MessagePayload.ReceiverOrganisation.ProviderOrganisationIdentifiers.Select(p => p.ProviderIdentifierType),
                        m => m.MessagePayload.ReceiverOrganisation.ProviderOrganisationHpios.Select(p => p.ProviderIdentifierStatus),
                        m => m.MessagePayload.ReceiverOrganisation.InteractionRecords.Select(i => i.PayloadScheme),
                        m => m.MessagePayload.ReceiverOrganisation.InteractionRecords.Select(i => i.Delegate),
                        m => m.MessagePayload.ReceiverOrganisation.InteractionRecords.Select(i => i.ServiceInterface),
                        m => m.MessagePayload.ReceiverIndividual.ProviderIndividualIdentifiers.Select(p => p.ProviderIdentifierType),
                        m => m.MessagePayload.ReceiverIndividual.ProviderIndividualHpiis.Select(p => p.ProviderIdentifierStatus),
                        m => m.MessagePayload.ReceiverIndividual.ProviderIndividualNames,
                        m => m.InteractionRecord,
                        m => m.InteractionRecord.PayloadScheme,
                        m => m.InteractionRecord.Delegate,
                        m => m.InteractionRecord.Delegate.Intermediary,
                        m => m.TransportResponses);

                // Each message is handled inside its own try block. Each continue below is a point
                // where a message leaves this pass without being sent; only a message that reaches
                // the end is passed to repo.Modify.
                foreach (SealedMessage message in messages)
                {              
                    try
                    {
                        // Expiry is checked before the retry limit, so an undelivered message past
                        // its ExpiryTime is marked Undeliverable_Expired even if it still has
                        // retries left.
                        if (message.MessageStatusId == (int)MessageStatus.Outbound_Undelivered && DateTime.Now > message.ExpiryTime)
                        {
                            message.MessageStatusId = (int)MessageStatus.Undeliverable_Expired;
                            Log.ActivityMessage(UserContext, CreateActivityMessage(ActivityMessageLevel.Error, "Message was not delivered by the expiry time."));
                            continue;
                        }

                        // The retry limit is read from settings for each undelivered message and
                        // compared with greater-than before the count is raised. With a limit of
                        // 3, attempts happen while RetryCount is 0, 1, 2 and 3, and the last
                        // attempt raises it to 4. The next poll sees 4 > 3 and marks the message
                        // Undeliverable_ExceededRetryCount, which gives four attempts in all.
                        if (message.MessageStatusId == (int)MessageStatus.Outbound_Undelivered)
                        {
                            SettingService settingService = new SettingService(this.UserContext);
                            int retryCount = settingService.GetMaxRetryCount();
                            if (message.RetryCount > retryCount)
                            {
                                message.MessageStatusId = (int)MessageStatus.Undeliverable_ExceededRetryCount;
                                Log.ActivityMessage(UserContext, CreateActivityMessage(ActivityMessageLevel.Error, "Message is now undeliverable as it already exceeded retry count."));
                                continue;
                            }

                            // The count is raised in memory before any validation or sending, so a
                            // message that later fails a check or throws is still counted as an
                            // attempt for this pass.
                            message.RetryCount++;
                        }
                        else if (message.MessageStatusId == (int)MessageStatus.Outbound_Delivered)
                        {
                            if (DateTime.Now > message.ExpiryTime)
                            {
                                message.MessageStatusId = (int)MessageStatus.Outbound_Expired;
                                Log.ActivityMessage(UserContext, CreateActivityMessage(ActivityMessageLevel.Error, "Final Transport response for the message was not received by the expiry time."));
                            }

                            continue;
                        }

                        // The sender's HPI-O is the text after the last slash of
                        // SenderOrganisationUri, so "abc/123" gives "123". With no slash,
                        // LastIndexOf returns -1 and the whole string is used. A null URI throws,
                        // and the catch below logs it.
                        string hpio = message.MessagePayload.SenderOrganisationUri;
                        string ahpio = hpio.Substring(hpio.LastIndexOf("/") + 1);

                        // The organisation context tested next is read after this call, and its
                        // AccessingOrganisationNetworkId is later used to narrow the chosen
                        // record's HPI-O list.
                        SwitchHpio(ahpio);

                        // Perform validation of identifiers and interaction record

                        List<ActivityResult<bool>> results = new List<ActivityResult<bool>>();

                        // With no organisation context, the message gets a local transport
                        // response built from a single error message and is skipped, so none of
                        // the lookups below run for it.
                        if (this.OrganisationContext == null)
                        {
                            List<ActivityMessage> hpioMessages = new List<ActivityMessage>();
                            hpioMessages.Add(new ActivityMessage() { Code = "OrganisationContext", Description = "The sender's HPI-I could not be established." });
                            results.Add(new ActivityResult<bool>() { Status = ActivityStatus.Error, Messages = hpioMessages });

                            List<ActivityMessage> outMessages =
                                    results.FirstOrDefault(v => !v.Result).Messages;
                            this.CreateLocalTransportResponsesForOutboundMessage(message, outMessages);

                            continue;
                        }

                        // Organisations are resolved from the loaded entities where present and
                        // otherwise from their qualified URIs. An individual's HPI-I is null when
                        // the payload names no individual, which switches off that party's HPI-I
                        // check below.
                        ProviderOrganisationHpio senderHpio =
                            GetProviderOrganisationHpio(message.MessagePayload.SenderOrganisation, message.MessagePayload.SenderOrganisationUri);

                        ProviderIndividualHpii senderHpii =
                            GetProviderIndividualIdentifier(message.MessagePayload.SenderIndividual);

                        ProviderOrganisationHpio receiverHpio =
                            GetProviderOrganisationHpio(message.MessagePayload.ReceiverOrganisation, message.MessagePayload.ReceiverOrganisationUri);

                        ProviderIndividualHpii receiverHpii =
                            GetProviderIndividualIdentifier(message.MessagePayload.ReceiverIndividual);

                        // Both HPI-Os are always validated, while HPI-I results are added only for
                        // parties that have one.
                        results =
                            new List<ActivityResult<bool>>
                                    {
                                        ValidateHpio(senderHpio, "sender", false),
                                        ValidateHpio(receiverHpio, "receiver", false)
                                    };

                        if (senderHpii != null)
                        {
                            results.Add(ValidateHpii(senderHpii, "sender"));
                        }

                        if (receiverHpii != null)
                        {
                            results.Add(ValidateHpii(receiverHpii, "receiver"));
                        }

                        // Only the messages of the first failing result go into the local
                        // transport response. For example, when both sender and receiver HPI-Os
                        // fail, only the sender's reasons are stored.
                        if (results.Any(r => !r.Result))
                        {
                            List<ActivityMessage> outMessages =
                                results.FirstOrDefault(v => !v.Result).Messages;
                            this.CreateLocalTransportResponsesForOutboundMessage(message, outMessages);

                            continue;
                        }

                        // When any final transport response already exists for this message, the
                        // receiver's interaction records are checked and refreshed against its
                        // HPI-O before a record is chosen.
                        if (message.TransportResponses.Where(t => t.Final).Count() > 0)
                        {
                            ICollection<InteractionRecord> interactionRecords =
                                message.MessagePayload.ReceiverOrganisation.InteractionRecords;
                            InteractionRecordService interactionRecordService =
                                new InteractionRecordService(this.UserContext);

                            interactionRecordService.ValidateAndRefreshInteractionRecords(interactionRecords,
                                message.MessagePayload.ReceiverOrganisation.IdentifierOfType(NationalProviderIdentifierType.HPIO));
                        }
 
                        InteractionRecord interactionRecord = null;
                        var paymentId = message.MessagePayload.PayloadScheme.PayloadPackagingId;

                        InteractionRecordService recordService = new InteractionRecordService(this.UserContext);

                        // The payload's packaging decides which records can carry it. Binary
                        // matches only Binary records, while XdmZip and Hl7Mdm are treated as one
                        // family, so an XdmZip payload can be matched to an Hl7Mdm record and
                        // repackaged further down.
                        if (paymentId == (int)PayloadPackaging.Binary)
                        {//soapbase64
                            // Candidates must share the payload's document type and be active. The
                            // highest delegate priority wins, and payload scheme priority breaks
                            // ties. For example, records with delegate priorities 2 and 1 yield
                            // the priority 2 record; two records both at delegate priority 2 are
                            // then ordered by scheme priority.
                            interactionRecord =
                            (from i in
                                message.MessagePayload.ReceiverOrganisation.InteractionRecords
                             where
                                 i.PayloadScheme.DocumentTypeId == message.MessagePayload.PayloadScheme.DocumentTypeId && i.PayloadScheme.PayloadPackagingId == (int)PayloadPackaging.Binary && message.MessagePayload.PayloadScheme.PayloadPackagingId == (int)PayloadPackaging.Binary && recordService.IsActive(i)
                             orderby i.Delegate.PriorityNumber descending,
                                     i.PayloadScheme.PriorityNumber descending
                             select i).FirstOrDefault();
                        }
                        else
                        {
                            // This branch uses the same ordering as the binary one, but any CDA
                            // packaging on either side qualifies. A payload in any other packaging
                            // matches nothing here and ends at the null check below.
                            interactionRecord =
                            (from i in
                                message.MessagePayload.ReceiverOrganisation.InteractionRecords
                             where
                                 i.PayloadScheme.DocumentTypeId == message.MessagePayload.PayloadScheme.DocumentTypeId && (i.PayloadScheme.PayloadPackagingId == (int)PayloadPackaging.XdmZip || i.PayloadScheme.PayloadPackagingId == (int)PayloadPackaging.Hl7Mdm) && (message.MessagePayload.PayloadScheme.PayloadPackagingId == (int)PayloadPackaging.XdmZip || message.MessagePayload.PayloadScheme.PayloadPackagingId == (int)PayloadPackaging.Hl7Mdm) && recordService.IsActive(i)
                             orderby i.Delegate.PriorityNumber descending,
                                     i.PayloadScheme.PriorityNumber descending
                             select i).FirstOrDefault();
                        }
                        
                        // With no matching active record, the message stays Outbound_Undelivered
                        // with only a log entry and no transport response. It is therefore picked
                        // up again on later polls until its expiry or retry limit ends it.
                        if (interactionRecord == null)
                        {
                            Log.ActivityMessage(UserContext, CreateActivityMessage(ActivityMessageLevel.Error, "Preferred Interaction Record could not be found."));
                            continue;
                        }

                        // The chosen record's provider organisation has its HPI-O list narrowed in
                        // memory to entries in the current accessing organisation network. This
                        // reads OrganisationContext, which the earlier null check guarantees is
                        // set.
                        interactionRecord.ProviderOrganisation.ProviderOrganisationHpios =
                            (from poh in
                                interactionRecord.ProviderOrganisation.ProviderOrganisationHpios
                                where
                                    poh.AccessingOrganisationNetworkId == this.OrganisationContext.AccessingOrganisationNetworkId
                                 select poh).ToList();

                        // The receiver's encryption certificate is built from the UTF-8 bytes of
                        // the record's stored certificate text. Text that the X509Certificate2
                        // constructor cannot parse throws, and the catch below logs it.
                        X509Certificate2 receiverInteractionCert =
                            new X509Certificate2(System.Text.Encoding.UTF8.GetBytes(interactionRecord.Certificate));


                        // The sender's hospital is fetched here because repackaging takes the
                        // hospital code and code system from it.
                        Hospital senderHospital = GetHospital(senderHpio);
                        X509Certificate2 senderCert = GetCertificate(senderHpio);

                        // A missing sender certificate skips the message with no transport
                        // response, leaving it Outbound_Undelivered for the next poll.
                        if (senderCert == null)
                        {
                            continue;
                        }

                        // Perform validation on certificates

                        results =
                            new List<ActivityResult<bool>>
                                {
                                    ValidateCertificate(senderCert, senderHpio),
                                    ValidateCertificate(receiverInteractionCert, receiverHpio)
                                };

                        // Certificates are checked only after a record is chosen, because the
                        // receiver certificate comes from that record. As with the identifier
                        // checks, only the first failure's messages are stored.
                        if (results.Any(r => !r.Result))
                        {
                            List<ActivityMessage> outMessages =
                                results.FirstOrDefault(v => !v.Result).Messages;
                            this.CreateLocalTransportResponsesForOutboundMessage(message, outMessages);

                            continue;
                        }

                        // Repackaging happens when the chosen record expects a different packaging
                        // from the message's current record, for example a current XdmZip and a
                        // chosen Hl7Mdm. RepackageMessagePayload unpacks the current contents as a
                        // CDA document.
                        if (
                            interactionRecord.PayloadScheme.PayloadPackagingId !=
                            message.InteractionRecord.PayloadScheme.PayloadPackagingId)
                        {
                            MessagePayload repackagedPayload =
                                RepackageMessagePayload(message, senderHpio, senderHpii,
                                                            receiverHpio, receiverHpii, interactionRecord,
                                                            senderHospital);
                            // A null result, returned when unpacking is not OK, keeps the old
                            // scheme and contents. Otherwise both are switched to the chosen
                            // record's packaging.
                            if (repackagedPayload != null)
                            {
                                message.MessagePayload.PayloadScheme = interactionRecord.PayloadScheme;
                                message.MessagePayload.Contents = repackagedPayload.Contents;
                            }
                        }

                        // The message is bound to the chosen record whether or not repackaging
                        // happened, so later polls and RetryMessageDelivery start from this
                        // record.
                        message.InteractionRecord = interactionRecord;

                        // Besides returning the sealed XML, this call sets message.DigestValue, so
                        // it must run before repo.Modify below.
                        XmlDocument encryptedPayload = this.GetEncryptedPayload(message, senderCert,
                                                                                receiverInteractionCert);

                        // Transport responses use a record found for the sender's HPI-O, which is
                        // separate from the receiver record used for encryption.
                        var transportResponseRecord = recordService.GetInteractionRecordForTransportResponseDelivery(senderHpio);
                        // DeliverMessage catches exceptions from the delivery call and either sets
                        // Outbound_Delivered or stores local transport responses, so the Modify
                        // below runs after a refused send as well as after a successful one.
                        DeliverMessage(message, encryptedPayload, transportResponseRecord);

                        // Only messages that reach this point are explicitly marked modified
                        // before the single Save after the loop.
                        repo.Modify(message);
                    }
                    catch (Exception ex)
                    {
                        // Any exception, such as a null navigation property or an unparsable
                        // certificate, is logged and the loop moves on, so one bad message does
                        // not stop the rest of the pass.
                        Log.Exception(UserContext, ex);
                    }
                    

                }

                // Save runs once, after every message has been handled, so all changes from the
                // pass are committed together.
                repo.Save();
            }
        }

        /// <summary>
        /// Query outbound messages from the Sealed Messages data store
        /// </summary>
        /// <param name="invocationIdentifiers">Optional criteria for invocation Identifiers.</param>
        /// <param name="senders">Optional criteria for senders.</param>
        /// <param name="receivers">Optional criteria for receivers.</param>
        /// <param name="messageStatuses">Optional criteria for message status.</param>
        /// <param name="start">Start time of message creation.</param>
        /// <param name="end">End time of message creation.</param>
        /// <param name="payloadSchemes">Optional criteria for payload schemes.</param>
        /// <param name="documentTypes">Optional criteria for document types.</param>
        /// <param name="recordLimit">Limits the amount of data returned for performance.</param>
        /// <param name="recordSkipFrom">Leading number of records to omit.</param>
        /// <returns>The matching outbound messages.</returns>
        public List<SealedMessage> QueryOutboundMessages(List<String> invocationIdentifiers,
                                                         List<MessageAddressee> senders,
                                                         List<MessageAddressee> receivers,
                                                         List<MessageStatus> messageStatuses,
                                                         DateTime start, DateTime end,
                                                         List<string> payloadSchemes, List<string> documentTypes, int recordLimit, int recordSkipFrom)
        {
            // Criteria are gathered as expressions and merged into one predicate, so filtering
            // happens in a single QueryMessage call.
            using (SealedMessageRepository repo = new SealedMessageRepository(UserContext, true))
            {
                List<SealedMessage> messages = new List<SealedMessage>();

                List<Expression<Func<SealedMessage, bool>>> criteria =
                        new List<Expression<Func<SealedMessage, bool>>>();
                // Direction and creation window are always applied. The window is inclusive at
                // both ends, so a message created exactly at end is returned.
                criteria.Add(sm => sm.MessageDirectionId == (int)MessageDirection.Outbound);
                criteria.Add(sm => sm.CreationTime >= start && sm.CreationTime <= end);

                //exclude messages replaced by a retry from results
                criteria.Add(sm => sm.MessageStatusId != (int)MessageStatus.Outbound_Retried);

                // A null or empty list means no filter on that field, not "match nothing". For
                // example, an empty messageStatuses list returns every status except
                // Outbound_Retried.
                if (!invocationIdentifiers.IsNullOrEmpty())
                {
                    criteria.Add(sm => invocationIdentifiers.Contains(sm.InvocationIdentifier));
                }

                if (!messageStatuses.IsNullOrEmpty())
                {
                    criteria.Add(sm => messageStatuses.Contains((MessageStatus)sm.MessageStatusId));
                }

                if (!payloadSchemes.IsNullOrEmpty())
                {
                    // Payload schemes are matched on QualifiedIdentifier and document types on the
                    // DocumentType code, so callers must pass values in those forms.
                    criteria.Add(sm => payloadSchemes.Contains(sm.MessagePayload.PayloadScheme.QualifiedIdentifier));
                }

                if (!documentTypes.IsNullOrEmpty())
                {
                    criteria.Add(sm => documentTypes.Contains(sm.MessagePayload.PayloadScheme.DocumentType.Code));
                }

                // Each addressee list becomes one criterion, built by GetSendersCriterion or
                // GetReceiversCriterion.
                if (!senders.IsNullOrEmpty())
                {
                    criteria.Add(GetSendersCriterion(senders));
                }

                if (!receivers.IsNullOrEmpty())
                {
                    criteria.Add(GetReceiversCriterion(receivers));
                }

                Expression<Func<SealedMessage, bool>> predicate = ExpressionExtensions.All(criteria);

                // A recordLimit of 0 turns paging off, and recordSkipFrom is then ignored.
                // Otherwise the full list is fetched and paged in memory, so a skip of 20 with a
                // limit of 10 returns the 21st to 30th matches. A negative limit makes Take return
                // nothing, and a negative skip acts as 0.
                if (recordLimit == 0)
                {
                    messages = repo.QueryMessage(predicate);

                }
                else
                {
                    List<SealedMessage> messageQuery = repo.QueryMessage(predicate);

                    messages = messageQuery.AsEnumerable().Skip(recordSkipFrom).Take(recordLimit).ToList();
                }
                

                return messages;
            }
        }

        /// <summary>
        /// Produces a decrypted content package can be retrieved for an outbound message.
        /// </summary>
        /// <param name="invocationIdentifier">Invocation Identifier of the outbound message.</param>
        /// <returns>Content of the message.</returns>
        public MessageContent GetOutboundMessage(string invocationIdentifier)
        {
            using (SealedMessageRepository repo = new SealedMessageRepository(UserContext, true))
            {
                // Only the payload and its scheme are loaded, which is all the returned content
                // needs.
                List<SealedMessage> messages =
                    repo.List(o => o.InvocationIdentifier == invocationIdentifier,
                              p => p.MessagePayload,
                              p => p.MessagePayload.PayloadScheme);

                // The matching list goes to ValidateGetMessage with the expected direction, and
                // the message it returns supplies the content.
                SealedMessage message = ValidateGetMessage(messages, MessageDirection.Outbound);

                // The stored payload contents are returned as they are, with no unpacking.
                MessageContent messageContent =
                    new MessageContent { Payload = message.MessagePayload.Contents };

                return messageContent;
            }
        }

        /// <summary>
        /// Produces the decrypted content as a CDA Message Content Package.
        /// </summary>
        /// <param name="invocationIdentifier">Invocation Identifier of the outbound message.</param>
        /// <returns>Content of the message that is a CDA.</returns>
        public CdaMessageContent GetOutboundCdaMessage(string invocationIdentifier)
        {
            using (SealedMessageRepository repo = new SealedMessageRepository(UserContext, true))
            {
                List<SealedMessage> messages =
                    repo.List(o => o.InvocationIdentifier == invocationIdentifier,
                              p => p.MessagePayload,
                              p => p.MessagePayload.PayloadScheme);

                SealedMessage message = ValidateGetMessage(messages, MessageDirection.Outbound);

                // Only Hl7Mdm and XdmZip count as CDA packagings here, so a Binary payload is
                // rejected before any unpacking.
                if (message.MessagePayload.PayloadScheme.PayloadPackagingId != (int)PayloadPackaging.Hl7Mdm &&
                    message.MessagePayload.PayloadScheme.PayloadPackagingId != (int)PayloadPackaging.XdmZip)
                {
                    throw new MessageValidationException("The Payload Scheme associated with the Sealed Message uses a non-CDA Payload Packaging format.");
                }

                using (CdaService service = new CdaService(this.UserContext))
                {
                    // The CdaService is disposed when the using block ends, after the unpacked
                    // content has been taken from its result.
                    return service.UnpackageCdaDocument(message.MessagePayload).Result;
                }
            }
        }

        /// <summary>
        /// Retries message delivery to a remote party.
        /// </summary>
        /// <param name="invocationIdentifier">Invocation Identifier of the outbound message.</param>
        /// <param name="expiry">Expiry time of the message.</param>
        /// <returns>Invocation Identifier of the new message.</returns>
        public string RetryMessageDelivery(string invocationIdentifier, DateTime expiry)
        {
            using (SealedMessageRepository repo = new SealedMessageRepository(UserContext, true))
            {
                // The lookup is limited to outbound rows with this invocation identifier. The
                // includes load the record and receiver data needed for the refresh below.
                SealedMessage sealedMessage =
                    repo.Get(
                        sm =>
                        sm.InvocationIdentifier == invocationIdentifier && sm.MessageDirectionId == (int)MessageDirection.Outbound,
                        sm => sm.InteractionRecord.PayloadScheme,
                        sm => sm.InteractionRecord.Delegate,
                        sm => sm.InteractionRecord.ServiceInterface,
                        sm => sm.MessagePayload.ReceiverOrganisation.ProviderOrganisationIdentifiers.Select(poi => poi.ProviderIdentifierType.IdentifierType),
                        sm => sm.MessagePayload.ReceiverOrganisation.ProviderOrganisationHpios);

                ValidateRetryOutboundMessage(sealedMessage, repo);

                // The refresh runs only when the message has a record, a payload and a receiver
                // organisation with an HPI-O identifier. Otherwise the retry still goes ahead with
                // the existing record.
                if (sealedMessage.InteractionRecord != null && sealedMessage.MessagePayload != null && sealedMessage.MessagePayload.ReceiverOrganisation != null)
                {
                    InteractionRecordService interactionRecordService = new InteractionRecordService(this.UserContext);
                    List<InteractionRecord>  interactionRecords = new List<InteractionRecord>{sealedMessage.InteractionRecord};

                    var hpioIdentifier = sealedMessage.MessagePayload.ReceiverOrganisation.IdentifierOfType(NationalProviderIdentifierType.HPIO);
                    if (hpioIdentifier != null)
                    {
                        interactionRecordService.ValidateAndRefreshInteractionRecords(interactionRecords, hpioIdentifier);
                    }
                }

                // The original row is marked Outbound_Retried, which QueryOutboundMessages
                // excludes, so only the new row shows up in outbound queries.
                sealedMessage.MessageStatusId = (int)MessageStatus.Outbound_Retried;

                string invocationId = GenerateInvocationIdentifier();

                // The new row reuses the payload, record and digest but gets a fresh invocation
                // identifier, a new creation time and the caller's expiry. Its
                // Outbound_Undelivered status makes the next DeliverMessages pass pick it up, and
                // signing there overwrites the copied DigestValue.
                repo.Add(new SealedMessage
                             {
                                 MessageDirectionId = sealedMessage.MessageDirectionId,
                                 MessagePayloadId = sealedMessage.MessagePayloadId,
                                 InvocationIdentifier = invocationId,
                                 MessageStatusId = (int)MessageStatus.Outbound_Undelivered,
                                 InteractionRecordId = sealedMessage.InteractionRecordId,
                                 DigestValue = sealedMessage.DigestValue,
                                 CreationTime = DateTime.Now,
                                 ExpiryTime = expiry
                             });

                // Callers track the retry through this new identifier; the old identifier now
                // names the retried row.
                return invocationId;
            }
        }

        /// <summary>
        /// Aborts an outbound message by setting the message status to "aborted."
        /// </summary>
        /// <param name="invocationIdentifier">Invocation Identifier of the outbound message.</param>
        public void AbortMessage(string invocationIdentifier)
        {
            SealedMessage message =
                GetSealedMessage(invocationIdentifier, MessageDirection.Outbound);

            // Every row sharing the payload is fetched, which covers the original message and any
            // rows created by retries.
            List<SealedMessage> messages =
                GetSealedMessages(message.MessagePayloadId);

            // The call fails only when every row is already Outbound_Removed; otherwise all rows
            // are set to Outbound_Removed. For example, an Outbound_Retried original and an
            // Outbound_Undelivered retry both become Outbound_Removed, and DeliverMessages stops
            // loading them.
            if (messages.All(m => m.MessageStatusId == (int)MessageStatus.Outbound_Removed))
            {
                throw new MessageValidationException("All messages were already aborted.");
            }

            foreach (SealedMessage sealedMessage in messages)
            {
                SetMessageStatus(sealedMessage, MessageStatus.Outbound_Removed);
            }
        }

        /// <summary>
        /// Creates an outbound message for submission to another system.
        /// </summary>
        /// <param name="sender">Sender's details</param>
        /// <param name="receiver">Receiver's details</param>
        /// <param name="contentPackage">Content package encapsulating details such as payload schemes.</param>
        /// <param name="expiry">Expiry time of the message.</param>
        /// <returns>Invocation Identifier of the message.</returns>
        /// <exception cref="ProviderOrganisationIdentifierException" />
        /// <exception cref="IdentifierValidationException"/>
        /// <exception cref="Exception" />
        /// <exception cref="ItemNotFoundException" />
        public ActivityResult<string> SendMessage(MessageAddressee sender, MessageAddressee receiver, MessageContentPackageBase contentPackage, DateTime expiry)
        {
            // result collects the HPI-I validation messages of both parties, and its Status is set
            // at the end from the most critical of them. Failed validations throw instead of
            // returning.
            ActivityResult<string> result = new ActivityResult<string>();

            // Validate sender's identification.

            ProviderOrganisationHpio senderHpio;

            // An HPI-O object supplied by the caller takes precedence over a plain identifier.
            if (sender.Organisation.Hpio != null)
            {
                senderHpio = GetHpio(sender.Organisation.Hpio);
            }
            else
            {
                senderHpio = GetHpio(sender.Organisation.Identifier);
            }

            // A sender not found as an HPI-O must still be an accessing organisation in the user's
            // network. In that case the caller's own Hpio object becomes the sender HPI-O.
            if (senderHpio == null)
            {
                AccessingOrganisation organisation = this.GetAccessingOrganisation(sender.Organisation.Hpio);

                if (organisation == null)
                {
                    throw new ProviderOrganisationIdentifierException("The sender's organisation is not an Accessing Organisation.");
                }

                if (organisation.AccessingOrganisationNetworkId != this.OrganisationContext.AccessingOrganisationNetworkId)
                {
                    throw new ProviderOrganisationIdentifierException("The sender's Accessing Organisation Network does not match the user's Accessing Organisation Network.");
                }

                senderHpio = sender.Organisation.Hpio;
            }
            else if (senderHpio.AccessingOrganisationNetworkId != this.OrganisationContext.AccessingOrganisationNetworkId)
            {
                throw new ProviderOrganisationIdentifierException("The sender's Accessing Organisation Network does not match the user's Accessing Organisation Network.");
            }
            
            ValidateHpio(senderHpio, "sender", false);

            // The resolved HPI-O is written back onto the caller's sender addressee, which is
            // later passed to CDA packaging.
            sender.Organisation.Hpio = senderHpio;

            ProviderIndividualHpii senderHpii = null;

            // The individual is optional. When present, its HPI-I must resolve and validate, and
            // its validation messages are kept in result even when validation succeeds.
            if (sender.Individual != null)
            {
                senderHpii = GetHpii(sender.Individual, "sender");

                if (senderHpii == null)
                {
                    throw new ItemNotFoundException("The sender's HPI-I could not be established.");
                }

                ActivityResult<bool> hpiiValidationResult =
                    ValidateHpii(senderHpii, "sender");

                result.Messages.AddRange(hpiiValidationResult.Messages);

                if (!hpiiValidationResult.Result)
                {
                    throw new IdentifierValidationException(hpiiValidationResult.GetDescriptionsJoined());
                }

                sender.Individual.Hpii = senderHpii;
            }

            // The sender's certificate must exist and pass the expiry and revocation check before
            // any receiver work is done, so a sender without a usable certificate fails early.
            X509Certificate2 senderCert = GetCertificate(senderHpio);
            if (senderCert == null)
            {
                throw new Exception(
                    "The sender's NASH certificate could not be retrieved for use or was invalid.");
            }

            // Make sure certificate is not expired or revoked
            if (ValidateCertificate(senderCert, senderHpio).Result == false)
            {
                throw new Exception("The sender's NASH certificate is either Expired or Revoked.");
            }
            
            // Validate receiver's identification.

            ProviderOrganisationHpio receiverHpio;

            // The receiver is resolved the same way as the sender, but it must exist and be
            // active, and it has no accessing-organisation fallback.
            if (receiver.Organisation.Hpio != null)
            {
                receiverHpio = GetHpio(receiver.Organisation.Hpio);
            }
            else
            {
                receiverHpio = GetHpio(receiver.Organisation.Identifier);
            }

            if (receiverHpio == null || !receiverHpio.IsActive())
            {
                throw new ItemNotFoundException("The receiver's HPI-O could not be established or is not active.");
            }

            ValidateHpio(receiverHpio, "receiver", true);

            receiver.Organisation.Hpio = receiverHpio;

            ProviderIndividualHpii receiverHpii = null;

            if (receiver.Individual != null)
            {
                receiverHpii = GetHpii(receiver.Individual, "receiver");

                if (receiverHpii == null)
                {
                    throw new ItemNotFoundException("The receiver's HPI-I could not be established.");
                }

                ActivityResult<bool> hpiiValidationResult =
                    ValidateHpii(receiverHpii, "receiver");

                result.Messages.AddRange(hpiiValidationResult.Messages);

                if (!hpiiValidationResult.Result)
                {
                    throw new IdentifierValidationException(hpiiValidationResult.GetDescriptionsJoined());
                }

                receiver.Individual.Hpii = receiverHpii;
                // The receiver's names are replaced with those on the HPI-I record, overriding
                // whatever the caller supplied.
                receiver.Individual.FamilyName = receiverHpii.FamilyName;
                receiver.Individual.GivenName = receiverHpii.GivenNames;
            }

            // Create the message
            string invocationIdentifier = GenerateInvocationIdentifier();

            // The identifier is set before packaging because the CDA path embeds it in the
            // packaged payload, and both paths store it with the submission.
            result.Result = invocationIdentifier;

            InteractionRecord interactionRecord = null;

            // Binary content selects its interaction record by the package's payload scheme and is
            // stored without a patient, since there is no document to read one from.
            if (contentPackage is BinaryMessageContentPackage)
            {
                BinaryMessageContentPackage package = contentPackage as BinaryMessageContentPackage;

                interactionRecord = GetInteractionRecordBinary(receiverHpio, package.PayloadScheme);

                if (interactionRecord == null)
                {
                    throw new ItemNotFoundException(String.Format(
                        "Unable to retrieve Interaction Record for HPI-O '{0}' and Payload Scheme '{1}'. Item could not be found.",
                        receiverHpio.Value, package.PayloadScheme));
                }

                SaveMessageSubmission(null, senderHpio, senderHpii, receiverHpio, receiverHpii,
                                      package.Content.Payload, interactionRecord, expiry,
                                      invocationIdentifier);
            }

            // For CDA content, the document is checked first and its patient and document type are
            // read. The document type then selects the interaction record, whose packaging decides
            // how the document is packaged further down.
            if (contentPackage is CdaMessageContentPackage)
            {
                CdaMessageContentPackage cdaPackage = contentPackage as CdaMessageContentPackage;

                ParticipatingConsumer patient = null;
                MessagePayload messagePayload = null;

                using (CdaService cdaService = new CdaService(UserContext))
                {
                    ActivityResult<CdaDocumentContent> contentResult =
                        cdaService.GetCdaContent(cdaPackage.Content);

                    // Any non-OK status stops the send, and the exception text joins every message
                    // description with newlines.
                    if (contentResult.Status != ActivityStatus.OK)
                    {
                        throw new CdaServiceException(String.Format("Unable to validate CDA document content. {0}",
                                                                    String.Join("\n",
                                                                                contentResult.Messages.Select(
                                                                                    m => m.Description))));
                    }

                    patient = contentResult.Result.Patient;
                    string documentType = contentResult.Result.DocumentType.Code;

                    interactionRecord = GetInteractionRecordCda(receiverHpio, documentType);

                    if (interactionRecord == null)
                    {
                        throw new ItemNotFoundException(String.Format(
                            "Unable to retrieve Interaction Record for HPI-O '{0}' and Document Type '{1}'. Item could not be found.",
                            receiverHpio.Value, documentType));
                    }

                    SettingService settingService =
                            new SettingService(UserContext);

                    // IHI validation runs only when the setting is on. It needs the patient's MRN
                    // from the document plus the package's hospital code and code system to
                    // identify the patient.
                    if (settingService.GetIhiValidationFlag())
                    {
                        string mrn = contentResult.Result.Patient.LocalIdentifier;

                        if (String.IsNullOrEmpty(mrn))
                        {
                            throw new IdentifierValidationException(
                                "The patient's IHI required validation, but it was unable to be validated via the national system. The CDA document did not contain the patient's MRN."
                            );
                        }
                        using (var ihiService = new IhiService(this.UserContext))
                        {
                            ConsumerIdentity consumerIdentity = new ConsumerIdentity
                                {
                                    HospitalCode = cdaPackage.HospitalCode,
                                    HospitalCodeSystem = cdaPackage.HospitalCodeSystem,
                                    Mrn = mrn,
                                    DateOfBirth = patient.DateOfBirth.Value
                                };

                            // A failed validation throws with any returned descriptions appended.
                            // A validation that succeeds but still carries unresolved alerts also
                            // stops the send.
                            var validationResult = ihiService.ValidateSendingPatient(consumerIdentity);

                            if (validationResult.Status != ActivityStatus.OK)
                            {
                                string responseMessage =
                                    "The patient's IHI required validation, but it was unable to be validated via the national system. Validation via the national system failed.";

                                if (!validationResult.Messages.IsNullOrEmpty())
                                {
                                    responseMessage = String.Format("{0} {1}", responseMessage,
                                                                    validationResult.GetDescriptionsJoined());
                                }

                                throw new IdentifierValidationException(responseMessage);
                            }

                            if (validationResult.Result.HasUnresolvedAlert())
                            {
                                throw new IdentifierValidationException(
                                    "There are unresolved exceptions or alerts associated with the patient's IHI."
                                    );
                            }
                        }
                    }

                    // Validate author identification
                    ProviderOrganisationHpio authorHpio = GetHpio(contentResult.Result.Author);
                    // The author's HPI-O is checked the same way as the sender's. The author's
                    // HPI-I is looked up and must validate only when the document supplies one.
                    ValidateHpio(authorHpio, "author", false);

                    if (!String.IsNullOrEmpty(contentResult.Result.Author.Hpii))
                    {
                        ProviderIndividualHpii authorHpii = GetHpii(contentResult.Result.Author);
                        ActivityResult<bool> hpiiValidationResult = ValidateHpii(authorHpii, "author");

                        if (!hpiiValidationResult.Result)
                        {
                            throw new IdentifierValidationException(hpiiValidationResult.GetDescriptionsJoined());
                        }
                    }

                    // The document is packaged in the format of the chosen record, for example
                    // XdmZip when that record's scheme uses XdmZip, and carries the invocation
                    // identifier generated above.
                    ActivityResult<MessagePayload> payload =
                        cdaService.PackageCdaDocument(cdaPackage, (PayloadPackaging)interactionRecord.PayloadScheme.PayloadPackagingId,
                                                      receiver, sender, invocationIdentifier);

                    if (payload.Status != ActivityStatus.OK)
                    {
                        throw new UnexpectedResultException(
                            String.Format("The CDA document was unable to be packaged. {0}",
                                          payload.GetDescriptionsJoined()));
                    }

                    messagePayload = payload.Result;
                }

                // The packaged contents, not the caller's raw document, are stored along with the
                // patient read from the document.
                SaveMessageSubmission(patient, senderHpio, senderHpii, receiverHpio, receiverHpii,
                                      messagePayload.Contents, interactionRecord, expiry,
                                      invocationIdentifier);
            }

            // Because failed validations throw earlier, this status reflects only the messages of
            // validations that passed, such as warnings.
            result.Status = ModelExtensions.ToActivityStatus(result.Messages.GetMostCriticalLevel());

            return result;
        }

        /// <summary>
        /// Converts a stored CDA payload into the packaging of a newly chosen interaction record.
        /// It unpacks the current contents and packages them again with sender, receiver and
        /// hospital details, returning null when unpacking is not OK.
        /// </summary>
        private MessagePayload RepackageMessagePayload(SealedMessage message,
                                                       ProviderOrganisationHpio senderHpio,
                                                       ProviderIndividualHpii senderHpii,
                                                       ProviderOrganisationHpio receiverHpio,
                                                       ProviderIndividualHpii receiverHpii,
                                                       InteractionRecord interactionRecord,
                                                       Hospital hospital)
        {
            CdaService service = new CdaService(this.UserContext);
            ActivityResult<CdaMessageContent> result =
                service.UnpackageCdaDocument(message.MessagePayload);

            if (result.Status == ActivityStatus.OK)
            {
                // Only the first hospital code is used. A hospital with no codes throws here, and
                // the loop in DeliverMessages catches and logs the exception.
                string hospitalCode = hospital.Codes[0].Code;
                string hospitalCodeSystem = hospital.Codes[0].CodeSystemCode;

                CdaMessageContentPackage package =
                    new CdaMessageContentPackage
                        {
                            Content = result.Result,
                            HospitalCode = hospitalCode,
                            HospitalCodeSystem = hospitalCodeSystem
                        };

                // The addressees are rebuilt from the identifier records rather than from the
                // original submission.
                MessageAddressee sender = CreateMessageAddressee(senderHpio, senderHpii);
                MessageAddressee receiver = CreateMessageAddressee(receiverHpio, receiverHpii);

                Common.PayloadPackaging packaging = (PayloadPackaging)interactionRecord.PayloadScheme.PayloadPackagingId;

                // The message's existing invocation identifier is reused, so the repackaged
                // payload keeps the same identity.
                return service.PackageCdaDocument(package, packaging, receiver, sender,
                                                  message.InvocationIdentifier).Result;
            }

            return null;
        }

        /// <summary>
        /// Builds an addressee from identifier records alone. The organisation name is the loaded
        /// provider organisation's legal name when there is one, and an individual with copied
        /// names is added only when an HPI-I is given.
        /// </summary>
        private MessageAddressee CreateMessageAddressee(ProviderOrganisationHpio hpioIdentifier,
                                                        ProviderIndividualHpii hpiiIdentifier)
        {
            MessageAddressee addressee = new MessageAddressee();

            addressee.Organisation = new ProviderOrganisationIdentity();
            addressee.Organisation.Hpio = hpioIdentifier;

            if (hpioIdentifier.ProviderOrganisation != null)
            {
                addressee.Organisation.OrganisationName = hpioIdentifier.ProviderOrganisation.LegalName;
            }

            if (hpiiIdentifier != null)
            {
                addressee.Individual = new ProviderIndividualIdentity();
                addressee.Individual.Hpii = hpiiIdentifier;
                addressee.Individual.FamilyName = hpiiIdentifier.FamilyName;
                addressee.Individual.GivenName = hpiiIdentifier.GivenNames;
            }
            return addressee;
        }

        /// <summary>
        /// Gets a sealed and encrypted payload for an outbound message in XML format.
        /// </summary>
        /// <param name="sealedMessage">Outbound message</param>
        /// <param name="signingCertificate">Sender's signing certificate.</param>
        /// <param name="encryptionCertificate">Recipient listing's interaction certificate.</param>
        /// <returns>Sealed and encrypted message content.</returns>
        private XmlDocument GetEncryptedPayload(SealedMessage sealedMessage, X509Certificate2 signingCertificate,
                                                X509Certificate2 encryptionCertificate)
        {
            // The payload contents become the data element of a message serialized under the root
            // name "message".
            XmlDocument message =
                new Torvirix.SMD2010.SMD.MessageType { data = sealedMessage.MessagePayload.Contents }.SerializeToXml("message");

            // Sign the message
            XmlDocument signedMessage = message.XspSign(signingCertificate);

            // The first digest value of the signature is stored base64-encoded on the message. It
            // is read from the signed document before encryption, and First throws if the
            // signature yields no digest.
            sealedMessage.DigestValue =
                 Convert.ToBase64String(signedMessage.XspGetDigestValues().First());

            // Encrypt the message.
            XmlDocument encryptedMessage = signedMessage.XspEncrypt(encryptionCertificate);

            // Signing uses the sender's certificate first, and the signed document is what gets
            // encrypted to the receiver's certificate.
            return encryptedMessage;
        }

        /// <summary>
        /// Retrieves the HPIO object from the database.
        /// </summary>
        /// <param name="organisation">Provider organisation.</param>
        /// <param name="qualifiedUri">Qualified Uri provided as an alternate.</param>
        /// <returns>HPI-O object.</returns>
        private ProviderOrganisationHpio GetProviderOrganisationHpio(ProviderOrganisation organisation, string qualifiedUri)
        {
            // A loaded organisation is preferred and resolved to its local HPI-O. Only when none
            // is loaded is an HPI-O generated from the qualified URI, and the result is null when
            // neither is available.
            if (organisation != null)
            {
                ProviderOrganisationService service =
                    new ProviderOrganisationService(this.UserContext);
                return service.GetLocalProviderOrganisationHpio(organisation);
            }

            if (!String.IsNullOrEmpty(qualifiedUri))
            {
                ProviderIdentifierService service =
                    new ProviderIdentifierService(this.UserContext);
                return service.GenerateOrganisationHpio(qualifiedUri);
            }

            return null;
        }

        /// <summary>
        /// Retrieves the HPI-I object from the database.
        /// </summary>
        /// <param name="individual">Provider individual.</param>
        /// <returns>HPI-I object.</returns>
        private ProviderIndividualHpii GetProviderIndividualIdentifier(ProviderIndividual individual)
        {
            // A null individual gives a null HPI-I, which DeliverMessages treats as no HPI-I to
            // validate.
            if (individual != null)
            {
                ProviderIndividualService service =
                    new ProviderIndividualService(this.UserContext);
                return service.GetHpii(individual);
            }
            
            return null;
        }

        /// <summary>
        /// Delivers a message to the intended recipient.
        /// </summary>
        /// <param name="message">The message to deliver.</param>
        /// <param name="encryptedPayload">The encrypted payload.</param>
        /// <param name="interactionRecord">The interaction record to retrieve the receiver's certificate from.</param>
        private void DeliverMessage(SealedMessage message, XmlDocument encryptedPayload, InteractionRecord interactionRecord)
        {
            using (SealedMessageDeliveryService svcMessageDelivery = new SealedMessageDeliveryService(this.UserContext))
            {
                try
                {
                    // The record passed in is the one DeliverMessages found for the sender's
                    // transport responses.
                    var deliverResult = svcMessageDelivery.Deliver(message, encryptedPayload, interactionRecord);

                    // A non-OK status and a null result both lead to local transport responses
                    // built from the returned messages.
                    if (deliverResult.Status == ActivityStatus.OK &&
                        deliverResult.Result != null)
                    {
                        // Either Success or Warning (already delivered) anywhere in the result
                        // text counts as submitted.
                        if (deliverResult.Result.Contains(DeliverStatusType.Success.ToString()) ||
                            deliverResult.Result.Contains(DeliverStatusType.Warning.ToString()))
                        {
                            // Outbound_Delivered means the message now waits for a final transport
                            // response; later polls only check it against ExpiryTime.
                            message.MessageStatusId = (int)MessageStatus.Outbound_Delivered;
                        }
                        else
                        {
                            this.CreateLocalTransportResponsesForOutboundMessage(message, deliverResult.Messages);
                        }
                    }
                    else
                    {
                        this.CreateLocalTransportResponsesForOutboundMessage(message, deliverResult.Messages);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and turned into local transport responses instead of
                    // being rethrown, so DeliverMessages still goes on to mark the message
                    // modified.
                    Log.Exception(this.UserContext, ex);
                    this.CreateLocalTransportResponsesForOutboundMessage(message, ex.ToActivityMessageList());
                }
                finally
                {
                    // The audit runs in the finally block, so every attempt is audited, whether it
                    // succeeded, was refused or threw.
                    ResourceAuditService auditService =
                        new ResourceAuditService(this.UserContext);

                    auditService.AuditSealedMessageDelivery(message, svcMessageDelivery);
                }
            }
        }
    }
}
