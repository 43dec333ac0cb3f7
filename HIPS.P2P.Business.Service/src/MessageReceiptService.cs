/*
 * Pulls sealed messages from the SMD inbound queue, checks their addressing identifiers and signed
 * content, and stores each new one with a single final transport response; it also lets callers
 * query, read, mark and remove stored inbound messages. RetrieveMessages drives the intake:
 * RetrieveInboundMessages fetches up to the configured limit, messages already stored are skipped,
 * and SwitchHpio sets the OrganisationContext that most later lookups depend on. Each check adds
 * text to either an error list or an informational list, and the error list alone decides whether
 * the saved response is Error or Success. The query, read and remove methods work only on stored
 * records through the repositories and the base class helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using Torvirix.SMD2010.SMD;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.SM.SMD;
using HIPS.P2P.Business.Utility;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Data.DataAccess.Repository;
using HIPS.P2P.Data.DataAccess.Utility;
using HIPS.P2P.Resource.Hips.Service;
using HIPS.P2P.Resource.Smd.Service;
using MessageStatus = HIPS.P2P.Common.MessageStatus;
using MessageDirection = HIPS.P2P.Common.MessageDirection;
using TransportResponseStatus = HIPS.P2P.Common.TransportResponseStatus;
using TransportResponseClass = HIPS.P2P.Common.TransportResponseClass;
using PayloadPackaging = HIPS.P2P.Common.PayloadPackaging;

namespace HIPS.P2P.Business.Service
{
    /// <summary>
    /// MessageReceiptService is used to handle sealed message activities
    /// </summary>
    public class MessageReceiptService : MessagingServiceBase
    {
        /// <summary>
        /// Constructor to create a MessageReceiptService object
        /// </summary>
        /// <param name="userContext">UserBase type object, consisting of metadata about the performer of the system level activity</param>
        public MessageReceiptService(UserBase userContext)
            : base(userContext)
        {
        }

        /// <summary>
        /// Retrieve messages
        /// </summary>
        public void RetrieveMessages()
        {
            // The receipt limit from settings caps how many messages one pass asks the SMD service
            // for.
            SettingService settingService = new SettingService();
            int limit = settingService.GetMessageReceiptLimit();
            // RetrieveInboundMessages rewraps any retrieval failure as a
            // ScheduledServiceException, so a failed fetch ends the whole pass before any message
            // is handled.
            foreach (var sealedMessage in RetrieveInboundMessages(limit)) 
            {
                bool retrieved;
                // Two lists drive the response: any entry in responseValidateDescriptions makes
                // the saved response an Error, while ihiGetDescriptions only adds informational
                // text to the response message.
                List<string> responseValidateDescriptions = new List<string>();
                List<string> ihiGetDescriptions = new List<string>();
                ProviderOrganisationHpio receiverHpio = null;
                ProviderOrganisationHpio senderHpio = null;
                ProviderIndividualHpii receiverHpii = null;
                ProviderIndividualHpii senderHpii = null;
                X509Certificate2 digestValueCertificate = null;

                // ensure the Sealed Message has not already been retrieved.
                using (SealedMessageRepository repo = new SealedMessageRepository(UserContext, true))
                {
                    // A message counts as already stored only when its invocation identifier
                    // matches an inbound record; an outbound record with the same identifier does
                    // not count. When a match is found, the message is skipped entirely: no
                    // payload, sealed message or transport response is written for it.
                    retrieved = repo.List()
                    .Any(s => s.InvocationIdentifier == sealedMessage.InvocationIdentifier && s.MessageDirectionId == (int)MessageDirection.Inbound);
                }

                if (retrieved == false) 
                {
                    // if the previous retrieval has failed to send a response ensure that we do so, however many times is required.
                    TransportResponse previousTransportResponse = sealedMessage.TransportResponses.SingleOrDefault();
                    // Any non-empty message on the transport response that came with the retrieved
                    // message is treated as an error, so this attempt's saved response becomes an
                    // Error carrying that text as well.
                    if (string.IsNullOrEmpty(previousTransportResponse.Message) == false)
                    {
                        responseValidateDescriptions.Add(previousTransportResponse.Message);
                    }

                    // handle the Sealed Message accordingly.
                    string receiverUri = sealedMessage.MessagePayload.ReceiverOrganisationUri;
                    // The receiver HPI-O value is the last path segment of the URI, for example
                    // ".../org/abc" gives "abc". With no slash, LastIndexOf returns -1, the start
                    // index becomes 0, and the whole string is used.
                    string receiverHpioValue = receiverUri.Substring(receiverUri.LastIndexOf("/") + 1);
                    // Every later step that needs an organisation tests OrganisationContext after
                    // this call; when it stays null, the receiver, sender and individual lookups
                    // are skipped and only the error below is recorded for the addressing.
                    SwitchHpio(receiverHpioValue);

                    if (OrganisationContext == null ) 
                    {
                        responseValidateDescriptions.Add("The receiver's HPI-O could not be established or is not active.");
                    }
                    else
                    {
                        ProviderOrganisationService providerOrganisationService = new ProviderOrganisationService(UserContext);
                        // The receiver is looked up by its full URI. A known HPI-O is validated
                        // and its failures are joined into one comma-separated entry. An unknown
                        // one becomes a placeholder holding only the parsed value and the current
                        // network, and the nonzero ProviderOrganisationId tests further down then
                        // store a null organisation id for it.
                        receiverHpio = providerOrganisationService.GetHpio(receiverUri);
                        if (receiverHpio != null)
                        {
                            ActivityResult<bool> hpioValidate = ValidateHpio(receiverHpio, "receiver", false);
                            if (!hpioValidate.Result)
                            {
                                // All validation messages are joined into a single error entry, so
                                // one failed HPI-O adds exactly one item to the error list however
                                // many messages it produced.
                                responseValidateDescriptions.Add(string.Join(", ", hpioValidate.Messages.Select(m => m.Description)));
                                foreach (var message in hpioValidate.Messages)
                                {
                                    Log.ActivityMessage(UserContext, message);
                                }
                            }
                        }
                        else
                        {
                            receiverHpio = new ProviderOrganisationHpio() { Value = receiverHpioValue, AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId };
                        }
                    }
                    
                    // The receiver HPI-I is checked only when the payload names a receiver
                    // individual and an organisation context exists. An individual unknown locally
                    // adds informational text, not an error, so it cannot on its own turn the
                    // response into an Error.
                    if (sealedMessage.MessagePayload.ReceiverIndividualUri != null)
                    {
                        if (OrganisationContext != null)
                        {
                            receiverHpii = GetHpii(sealedMessage.MessagePayload.ReceiverIndividualUri);
                            if (receiverHpii != null)
                            {
                                ActivityResult<bool> hpiiValidate = ValidateHpii(receiverHpii, "receiver");
                                // Information-level descriptions go to the informational list and
                                // Error-level ones to the error list. Messages at any other level
                                // are only logged.
                                ihiGetDescriptions.AddRange(hpiiValidate.GetDescriptions(ActivityMessageLevel.Information));
                                responseValidateDescriptions.AddRange(hpiiValidate.GetDescriptions(ActivityMessageLevel.Error));
                                foreach (var message in hpiiValidate.Messages)
                                {
                                    Log.ActivityMessage(UserContext, message);
                                }
                            }
                            else
                            {
                                ihiGetDescriptions.Add("The receiver individual is unknown to this organisation and the HPI-I cannot be validated without the family name.");
                            }
                        }
                    }
                    
                    if (OrganisationContext != null)
                    {
                        // GetHpio returns null only for a null, empty or whitespace URI and
                        // otherwise falls back to a placeholder, so the "could not be established"
                        // error below is reached only when the sender URI is blank.
                        senderHpio = GetHpio(sealedMessage.MessagePayload.SenderOrganisationUri);
                        if (senderHpio != null)
                        {
                            ActivityResult<bool> hpioValidate = ValidateHpio(senderHpio, "sender", false);
                            if (!hpioValidate.Result)
                            {
                                responseValidateDescriptions.Add(string.Join(", ", hpioValidate.Messages.Select(m => m.Description)));
                                foreach (var message in hpioValidate.Messages)
                                {
                                    Log.ActivityMessage(UserContext, message);
                                }
                            }
                        }
                        else
                        {
                            responseValidateDescriptions.Add("The sender's HPI-O could not be established."); 
                        }
                    }

                    // The sender HPI-I follows the same rules as the receiver HPI-I: it is skipped
                    // without a URI or organisation context, and an unknown individual yields
                    // informational text only.
                    if (sealedMessage.MessagePayload.SenderIndividualUri != null)
                    {
                        if (OrganisationContext != null)
                        {
                            senderHpii = GetHpii(sealedMessage.MessagePayload.SenderIndividualUri);
                            if (senderHpii != null)
                            {
                                ActivityResult<bool> hpiiValidate = ValidateHpii(senderHpii, "sender");
                                ihiGetDescriptions.AddRange(hpiiValidate.GetDescriptions(ActivityMessageLevel.Information));
                                responseValidateDescriptions.AddRange(hpiiValidate.GetDescriptions(ActivityMessageLevel.Error));
                                foreach (var message in hpiiValidate.Messages)
                                {
                                    Log.ActivityMessage(UserContext, message);
                                }
                            }
                            else
                            {
                                ihiGetDescriptions.Add("The sender individual is unknown to this organisation and the HPI-I cannot be validated without the family name."); 
                            }
                        }
                    }

                    PayloadSchemeService payloadSchemeService = new PayloadSchemeService(UserContext);
                    // The payload scheme is resolved from its qualified identifier, and its
                    // PayloadSchemeId later becomes the saved payload's scheme id.
                    PayloadScheme payloadScheme = payloadSchemeService.Get(sealedMessage.MessagePayload.PayloadScheme.QualifiedIdentifier);
                    MessagePayload messagePayload = sealedMessage.MessagePayload;
                    messagePayload.PayloadScheme = payloadScheme;

                    // validate any signatures and get the contents from the SMD MessageType object
                    bool validContent = true;
                    string receivedDigestValue = string.Empty;
                    CdaDocumentContent cdaDocumentContent = null;

                    try 
                    {
                        // Signature verification, digest extraction and deserialisation all happen
                        // in this call. Any exception becomes an error entry and clears
                        // validContent, which skips the CDA stage. Contents is replaced by the
                        // unwrapped data only on success, so on failure the payload keeps the
                        // bytes as received.
                        MessageType messageType = ValidateAndGetMessageContents(sealedMessage.MessagePayload.Contents, digestValueCertificate, out receivedDigestValue);
                        messagePayload.Contents = messageType.data;
                    }
                    catch (Exception ex)
                    {
                        validContent = false;
                        responseValidateDescriptions.Add(ex.Message);
                        Log.Exception(UserContext, ex);
                    }

                    // CDA unpacking runs only when the content was verified and IsCdaDocument
                    // accepts the payload; otherwise cdaDocumentContent stays null, and the
                    // author, patient and demographic steps below are all skipped.
                    if (validContent && messagePayload != null && IsCdaDocument(messagePayload))
                    {
                        using (CdaService hipsCdaService = new CdaService(UserContext)) 
                        {
                            try 
                            {
                                // The document is unpacked first and its content is then extracted
                                // from the unpacked result. An exception in either step adds a
                                // prefixed error entry and leaves cdaDocumentContent null.
                                CdaMessageContent cdaMessageContent = hipsCdaService.UnpackageCdaDocument(messagePayload).Result;
                                cdaDocumentContent = hipsCdaService.GetCdaContent(cdaMessageContent).Result;     
                            } 
                            catch (Exception ex) 
                            {
                                responseValidateDescriptions.Add(string.Format("{0}: {1}", "An error occured on HIPS, check HIPS log for additional information", ex.Message));
                                Log.Exception(UserContext, ex);
                            }
                        }

                        if (cdaDocumentContent != null)
                        {

                            if (OrganisationContext != null)
                            {
                                // The author organisation comes from the CDA author's employer
                                // HPI-O and goes through the same GetHpio fallback, so an unknown
                                // one is validated as a placeholder rather than rejected here.
                                ProviderOrganisationHpio authorHpio = GetHpio(cdaDocumentContent.Author.EmployerHpio);
                                if (authorHpio != null)
                                {
                                    ActivityResult<bool> hpioValidate = ValidateHpio(authorHpio, "author", false);
                                    if (!hpioValidate.Result) 
                                    {
                                        responseValidateDescriptions.Add(string.Join(", ", hpioValidate.Messages.Select(m => m.Description)));
                                        foreach (var message in hpioValidate.Messages)
                                        {
                                            Log.ActivityMessage(UserContext, message);
                                        }
                                    }
                                    
                                }
                                else
                                {
                                    responseValidateDescriptions.Add("The author's HPI-O could not be established."); 
                                }
                            }
                            
                            // The author HPI-I is built from the CDA author fields, including the
                            // family and given names, instead of being looked up locally, so
                            // validation has the name that the unknown receiver and sender cases
                            // lack.
                            ProviderIndividualHpii authorHpii = new ProviderIndividualHpii() 
                            {
                                Value = cdaDocumentContent.Author.Hpii, 
                                FamilyName = cdaDocumentContent.Author.FamilyName,
                                GivenNames = cdaDocumentContent.Author.GivenNames
                            };
                            
                            if (authorHpii != null)
                            {
                                ActivityResult<bool> hpiiValidate = ValidateHpii(authorHpii, "author");
                                ihiGetDescriptions.AddRange(hpiiValidate.GetDescriptions(ActivityMessageLevel.Information));
                                responseValidateDescriptions.AddRange(hpiiValidate.GetDescriptions(ActivityMessageLevel.Error));
                                foreach (var message in hpiiValidate.Messages)
                                {
                                    Log.ActivityMessage(UserContext, message);
                                }
                            }
                            else
                            {
                                responseValidateDescriptions.Add("The author's HPI-I could not be established."); 
                            }
                            
                            SettingService ihiSettingService = new SettingService(UserContext);
                            // Patient IHI validation runs only when the IHI validation setting is
                            // on. All of its messages, whatever their level, are added as
                            // informational text, while an exception it throws becomes an error
                            // entry.
                            bool ihiValidationFlag = ihiSettingService.GetIhiValidationFlag();
                            if (ihiValidationFlag)
                            {
                                try
                                {
                                    IhiService ihiService = new IhiService(UserContext);
                                    ActivityResult<ConsumerIdentity> ihiResult = ihiService.ValidateReceivingPatient(cdaDocumentContent.Patient, receiverHpio.Value);
                                    ihiGetDescriptions.AddRange(ihiResult.Messages.Select(m => m.Description));
                                }
                                catch (Exception ex)
                                {
                                    responseValidateDescriptions.Add(ex.Message);
                                    Log.Exception(UserContext, ex);
                                }
                            }
                        }
                    }
                    
                    using (MessagePayloadRepository repo = new MessagePayloadRepository(UserContext, true))
                    {
                        TransportResponse transportResponse = new TransportResponse();
                        string message = string.Empty;
                        // For an Error response, the errors come first and are followed by the
                        // informational entries, joined with ", ". For example, errors ["A"] and
                        // information ["B", "C"] give "A, B, C".
                        if (responseValidateDescriptions.Count > 0)
                        {
                            foreach (string description in responseValidateDescriptions.Concat(ihiGetDescriptions))
                            {
                                if (string.IsNullOrEmpty(message))
                                {
                                    message += description;
                                }
                                else
                                {
                                    message = message + ", " + description;
                                }
                            }
                            transportResponse.ResponseCode = "http://ns.electronichealth.net.au/smd/codes/Error";
                            transportResponse.TransportResponseClassId = (int)TransportResponseClass.Error;
                            transportResponse.Message = message;
                        }
                        else
                        {
                            // A Success response carries only the informational entries, joined
                            // the same way. When there are none, the message is "OK".
                            foreach (string description in ihiGetDescriptions)
                            {
                                if (string.IsNullOrEmpty(message))
                                {
                                    message += description;
                                }
                                else
                                {
                                    message = message + ", " + description;
                                }
                            }
                            if (string.IsNullOrEmpty(message))
                            {
                                message = "OK";
                            }
                            transportResponse.ResponseCode = "http://ns.electronichealth.net.au/smd/codes/Success";
                            transportResponse.TransportResponseClassId = (int)TransportResponseClass.Success;
                            transportResponse.Message = message;
                        }

                        // The digest taken from the signed document is stored on both the response
                        // and the new sealed message. It stays empty when verification failed
                        // before the digest was read.
                        transportResponse.DigestValue = receivedDigestValue;
                        // The delivery endpoint is copied from the last transport response that
                        // came with the message, and the source organisation URI from the first.
                        transportResponse.DeliveryEndpoint = sealedMessage.TransportResponses.LastOrDefault().DeliveryEndpoint;
                        transportResponse.InvocationIdentifier = sealedMessage.InvocationIdentifier;
                        transportResponse.ReceiverOrganisationUri = sealedMessage.MessagePayload.ReceiverOrganisationUri;
                        transportResponse.SenderOrganisationUri = sealedMessage.MessagePayload.SenderOrganisationUri;
                        // An organisation id is stored only when a resolved HPI-O has a nonzero
                        // ProviderOrganisationId; placeholders built from a URI give null.
                        transportResponse.ReceiverOrganisationId = (receiverHpio != null && receiverHpio.ProviderOrganisationId != 0) ? (int?)receiverHpio.ProviderOrganisationId : null;
                        transportResponse.SenderOrganisationId = (senderHpio != null && senderHpio.ProviderOrganisationId != 0) ? (int?)senderHpio.ProviderOrganisationId : null;
                        transportResponse.SourceOrganisationUri = sealedMessage.TransportResponses.FirstOrDefault().SourceOrganisationUri;
                        // ResponseTime uses local time, and the response receives its own newly
                        // generated identifier, separate from the message's invocation identifier.
                        transportResponse.ResponseTime = DateTime.Now;
                        transportResponse.ResponseIdentifier = GenerateInvocationIdentifier();
                        transportResponse.TransportResponseStatusId = (int)TransportResponseStatus.Inbound_Undelivered;
                        transportResponse.Final = true;

                        // A new SealedMessage record is built rather than storing the retrieved
                        // object. It is marked Inbound_Received and keeps the original invocation
                        // identifier, creation time and expiry time, which the duplicate check at
                        // the top of the loop relies on.
                        SealedMessage saveSealedMessage = new SealedMessage();
                        saveSealedMessage.MessageDirectionId = (int)MessageDirection.Inbound;
                        saveSealedMessage.MessageStatusId = (int)MessageStatus.Inbound_Received;
                        saveSealedMessage.MessagePayloadId = messagePayload.MessagePayloadId;
                        saveSealedMessage.InteractionRecordId = null;
                        saveSealedMessage.DigestValue = receivedDigestValue;
                        saveSealedMessage.CreationTime = sealedMessage.CreationTime;
                        saveSealedMessage.ExpiryTime = sealedMessage.ExpiryTime;
                        saveSealedMessage.InvocationIdentifier = sealedMessage.InvocationIdentifier;
                        // Each metadata entry is copied into a new object and attached to the new
                        // sealed message's collection.
                        foreach (var oldMetadata in sealedMessage.SealedMessageMetadatas)
                        {
                            SealedMessageMetadata sam = new SealedMessageMetadata();
                            sam.MetadataType = oldMetadata.MetadataType;
                            sam.MetadataValue = oldMetadata.MetadataValue;
                            sam.SealedMessageId = saveSealedMessage.SealedMessageId;
                            saveSealedMessage.SealedMessageMetadatas.Add(sam);
                        }

                        saveSealedMessage.TransportResponses.Add(transportResponse);

                        // The saved graph runs from payload to sealed message to transport
                        // response and metadata, and it is handed to the repository through the
                        // single Add call below. Individual ids follow the same nonzero rule as
                        // organisation ids.
                        MessagePayload saveMessagePayload = new MessagePayload();
                        saveMessagePayload.PayloadSchemeId = payloadScheme.PayloadSchemeId;
                        saveMessagePayload.Contents = messagePayload.Contents;
                        saveMessagePayload.ReceiverOrganisationUri = sealedMessage.MessagePayload.ReceiverOrganisationUri;
                        saveMessagePayload.ReceiverOrganisationId = (receiverHpio != null && receiverHpio.ProviderOrganisationId != 0) ? (int?)receiverHpio.ProviderOrganisationId : null;
                        saveMessagePayload.ReceiverIndividualUri = sealedMessage.MessagePayload.ReceiverIndividualUri;
                        saveMessagePayload.ReceiverIndividualId = (receiverHpii != null && receiverHpii.ProviderIndividualId != 0) ? (int?)receiverHpii.ProviderIndividualId : null;
                        saveMessagePayload.SenderOrganisationUri = sealedMessage.MessagePayload.SenderOrganisationUri;
                        saveMessagePayload.SenderOrganisationId = (senderHpio != null && senderHpio.ProviderOrganisationId != 0) ? (int?)senderHpio.ProviderOrganisationId : null;
                        saveMessagePayload.SenderIndividualUri = sealedMessage.MessagePayload.SenderIndividualUri;
                        saveMessagePayload.SenderIndividualId = (senderHpii != null && senderHpii.ProviderIndividualId != 0) ? (int?)senderHpii.ProviderIndividualId : null;
                        // Patient demographics are copied only when CDA content was extracted;
                        // otherwise these fields are left unset on the saved payload.
                        if (cdaDocumentContent != null)
                        {
                            saveMessagePayload.DateOfBirth = cdaDocumentContent.Patient.DateOfBirth;
                            saveMessagePayload.FamilyName = cdaDocumentContent.Patient.FamilyName;
                            saveMessagePayload.GivenNames = cdaDocumentContent.Patient.GivenNames;
                            saveMessagePayload.Ihi = cdaDocumentContent.Patient.Ihi;
                            saveMessagePayload.SexId = cdaDocumentContent.Patient.Sex.SexId;
                        }
                        
                        saveMessagePayload.SealedMessages.Add(saveSealedMessage);
                        repo.Add(saveMessagePayload);
                    }
                }
            }
        }

        /// <summary>
        /// Querys the inbound message queue using the filter provided.
        /// </summary>
        /// <param name="senders">A collection of senders to apply as a filter</param>
        /// <param name="receivers">A collection of receivers to apply as a filter</param>
        /// <param name="messageStatuses">A collection of MessageStatus to apply as a filter</param>
        /// <param name="start">DateTime specifying the start period to filter the creation time</param>
        /// <param name="end">DateTime specifying the end period to filter the creation time</param>
        /// <param name="payloadSchemes">A collection of string values that represent the payload schemes to filter</param>
        /// <param name="documentTypes">A collection of string values that represent the document types to filter</param>
        /// <param name="recordLimit">An int value that presents the total number of records to return</param>
        /// <param name="recordSkipFrom">An int vlaue that presents the total number of records to be skipped from the total query result</param>
        public List<SealedMessage> QueryInboundMessages(List<MessageAddressee> senders, List<MessageAddressee> receivers, List<MessageStatus> messageStatuses, DateTime start, DateTime end, List<string> payloadSchemes, List<string> documentTypes, int recordLimit, int recordSkipFrom)
        {
            using (SealedMessageRepository repo = new SealedMessageRepository(UserContext, true))
            {
                List<SealedMessage> sealedMessages = new List<SealedMessage>();
                var messagePredicate = new List<Expression<Func<SealedMessage, bool>>>();
                // The direction and creation-time filters are always applied, and both ends of the
                // time range are inclusive.
                messagePredicate.Add(sm => sm.MessageDirectionId == (int)MessageDirection.Inbound);
                messagePredicate.Add(sm => sm.CreationTime >= start && sm.CreationTime <= end);

                // Each optional filter is added only when its list passes IsNullOrEmpty, so an
                // empty or null list means no filtering on that field rather than matching
                // nothing.
                if (!messageStatuses.IsNullOrEmpty())
                {
                    messagePredicate.Add(sm => messageStatuses.Contains((MessageStatus)sm.MessageStatusId));
                }
                if (!payloadSchemes.IsNullOrEmpty())
                {
                    messagePredicate.Add(sm => payloadSchemes.Contains(sm.MessagePayload.PayloadScheme.QualifiedIdentifier));
                }
                if (!documentTypes.IsNullOrEmpty())
                {
                    messagePredicate.Add(sm => documentTypes.Contains(sm.MessagePayload.PayloadScheme.DocumentType.Code));
                }
                if (!senders.IsNullOrEmpty())
                {
                    // The sender and receiver filters are built by the base class helpers from the
                    // given addressee lists.
                    messagePredicate.Add(GetSendersCriterion(senders));
                }
                if (!receivers.IsNullOrEmpty())
                {
                    messagePredicate.Add(GetReceiversCriterion(receivers));
                }

                // The collected predicates are combined by All() into the single condition passed
                // to QueryMessage.
                var condition = messagePredicate.All();

                // Paging is applied to the query result in memory.
                if (recordLimit == 0)
                {
                    // A recordLimit of 0 returns every match. Otherwise Skip and Take run over the
                    // materialised result, so recordSkipFrom 20 with recordLimit 10 returns
                    // matches 21 to 30.
                    sealedMessages = repo.QueryMessage(condition);
                }
                else
                {
                    sealedMessages = repo.QueryMessage(condition).AsEnumerable().Skip(recordSkipFrom).Take(recordLimit).ToList();
                }
                return sealedMessages;
            }
        }

        /// <summary>
        /// Gets the inbound message.
        /// </summary>
        /// <param name="invocationIdentifier">String value that represents the invocation identifier associated with the Sealed Message.</param>
        /// <param name="markAsRead">Boolean value that indicates whether the message should be marked as read</param>
        public MessageContent GetInboundMessage(string invocationIdentifier, bool markAsRead)
        {
            using (SealedMessageRepository repo = new SealedMessageRepository(UserContext, true))
            {
                // Records are fetched by invocation identifier alone, with the payload and its
                // scheme loaded. ValidateGetMessage is given the inbound direction and yields the
                // record used below.
                List<SealedMessage> sealedMessage = repo.List(
                    o => o.InvocationIdentifier == invocationIdentifier, 
                    prop => prop.MessagePayload,
                    prop => prop.MessagePayload.PayloadScheme);
                SealedMessage sm = ValidateGetMessage(sealedMessage, MessageDirection.Inbound);

                // The status changes to Inbound_Retrieved only when markAsRead is set. The caller
                // gets the raw payload contents either way.
                if (markAsRead)
                {
                    sm.MessageStatusId = (int)MessageStatus.Inbound_Retrieved;
                    repo.Modify(sm);
                }
                return new MessageContent { Payload = sm.MessagePayload.Contents };
            }
        }

        /// <summary>
        /// Gets the inbound message as a CdaMessageContent object.
        /// </summary>
        /// <param name="invocationIdentifier">String value that represents the invocation identifier associated with the Sealed Message.</param>
        /// <param name="markAsRead">Boolean value that indicates whether the message should be marked as read</param>
        public CdaMessageContent GetInboundCdaMessage(string invocationIdentifier, bool markAsRead)
        {
            using (SealedMessageRepository repo = new SealedMessageRepository(UserContext, true))
            {
                List<SealedMessage> sealedMessage = repo.List(
                    o => o.InvocationIdentifier == invocationIdentifier, 
                    prop => prop.MessagePayload,
                    prop => prop.MessagePayload.PayloadScheme);
                SealedMessage sm = ValidateGetMessage(sealedMessage, MessageDirection.Inbound);
                // Only XdmZip and Hl7Mdm packaging count as CDA. Any other scheme throws before
                // any unpacking or status change.
                if (sm.MessagePayload.PayloadScheme.PayloadPackagingId != (int)PayloadPackaging.XdmZip && 
                    sm.MessagePayload.PayloadScheme.PayloadPackagingId != (int)PayloadPackaging.Hl7Mdm)
                {
                    throw new MessageValidationException("The Payload Scheme associated with the Sealed Message uses a non-CDA Payload Packaging format.");
                }
                using (CdaService hipsCdaService = new CdaService(UserContext))
                {
                    var activityResult = hipsCdaService.UnpackageCdaDocument(sm.MessagePayload);
                    // The status is updated only after unpacking has returned, so an exception
                    // from UnpackageCdaDocument leaves the message unmarked.
                    if (markAsRead)
                    {
                        sm.MessageStatusId = (int)MessageStatus.Inbound_Retrieved;
                        repo.Modify(sm);
                    }
                    return activityResult.Result;
                }
            }
        }

        /// <summary>
        /// Removes an inbound message from the queue.
        /// </summary>
        /// <param name="invocationIdentifier">String value that represents the invocation identifier associated with the Sealed Message.</param>
        public void RemoveInboundMessage(string invocationIdentifier)
        {
            using (SealedMessageRepository repo = new SealedMessageRepository(UserContext, true))
            {
                // The record is obtained through GetSealedMessage for the inbound direction, and
                // the status change below goes through SetMessageStatus.
                SealedMessage sm = GetSealedMessage(invocationIdentifier, MessageDirection.Inbound);

                // Removal is allowed only from Retrieved, Published, Unpublished, Unacknowledged
                // or Failed. A message still Inbound_Received, or one already Inbound_Removed, is
                // rejected with a MessageValidationException naming the expected statuses and the
                // one found.
                if (sm.MessageStatusId != (int)MessageStatus.Inbound_Retrieved &&
                     sm.MessageStatusId != (int)MessageStatus.Inbound_Published &&
                     sm.MessageStatusId != (int)MessageStatus.Inbound_Unpublished &&
                     sm.MessageStatusId != (int)MessageStatus.Inbound_Unacknowledged && 
                     sm.MessageStatusId != (int)MessageStatus.Inbound_Failed)
                {
                    throw new MessageValidationException(string.Format("The Message Status of the Sealed Message is invalid. Expected {0},{1},{2},{3} or {4} found {5}",
                        MessageStatus.Inbound_Retrieved, MessageStatus.Inbound_Published, MessageStatus.Inbound_Unpublished, MessageStatus.Inbound_Unacknowledged,  MessageStatus.Inbound_Failed, (MessageStatus)sm.MessageStatusId));
                }
                
                SetMessageStatus(sm, MessageStatus.Inbound_Removed);
            }
        }

        /// <summary>
        /// Retrieves inbound messages from SMD for the local provider organisation.
        /// </summary>
        /// <param name="limit">Number of messages to retrieve.</param>
        private List<SealedMessage> RetrieveInboundMessages(int limit)
        {
            using (UnsealedMessageRetrievalService smdService = new UnsealedMessageRetrievalService(UserContext))
            {
                int? messageCount = null;
                try
                {
                    int numberOfMessagesRetrieved;
                    // messageCount records how many messages came back. It stays null when the
                    // call throws or returns a null list.
                    List<SealedMessage> messages = (smdService.Retrieve(limit, out numberOfMessagesRetrieved)).Result;
                    if (messages != null)
                    {
                        messageCount = messages.Count;
                    }
                    return messages;
                }
                catch (Exception ex)
                {
                    // Only the original exception's message text is carried into the
                    // ScheduledServiceException.
                    throw new ScheduledServiceException(ex.Message);
                }
                finally
                {
                    // The audit runs in the finally block. It is recorded after a failure (count
                    // null), after a null result, or when at least one message arrived, and is
                    // skipped only when retrieval succeeded with an empty list.
                    if (messageCount == null || messageCount != 0)
                    {
                        ResourceAuditService resourceAuditService = new ResourceAuditService(UserContext);
                        resourceAuditService.AuditUnsealedMessageRetrieval(smdService);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null only for a blank URI. Otherwise it returns the stored HPI-O found by URI,
        /// or a placeholder tied to the current organisation's accessing network, which requires
        /// OrganisationContext to be set; every caller here checks that first.
        /// </summary>
        private ProviderOrganisationHpio GetHpio(string uri)
        {
            if (uri.IsNullOrEmptyWhitespace())
            {
                return null;
            }

            using (new ProviderOrganisationHpioRepository(UserContext, true))
            {
                ProviderOrganisationService providerOrganisationService = new ProviderOrganisationService(UserContext);
                ProviderOrganisationHpio hpio = providerOrganisationService.GetHpio(uri);
                if (hpio == null)
                {
                    if (uri.StartsWith("http://")) 
                    {
                        uri = uri.Substring(uri.LastIndexOf('/') + 1, uri.Length - (uri.LastIndexOf('/') + 1));
                    }
                    return new ProviderOrganisationHpio() { Value = uri, AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId };
                }
                else
                {
                    return hpio;
                }
            }
        }

        /// <summary>
        /// Resolves the individual from the URI and returns null when none is found. The HPI-I row
        /// is then matched on both the individual id and the current organisation's accessing
        /// network, so a record under another network is not returned, and its identifier status is
        /// loaded for validation.
        /// </summary>
        private ProviderIndividualHpii GetHpii(string uri)
        {
            using (ProviderIndividualHpiiRepository repo = new ProviderIndividualHpiiRepository(UserContext, true))
            {
                ProviderIndividualService providerIndividualService = new ProviderIndividualService(UserContext);
                ProviderIndividual individual = providerIndividualService.Get(uri, true);
                if (individual == null) 
                {
                    return null;
                }
                return repo.Get(
                    i => i.ProviderIndividualId == individual.ProviderIndividualId && i.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId,
                    i => i.ProviderIdentifierStatus);
            }
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 XML and verifies the signature before reading anything else.
        /// It then returns the first digest value as Base64 and deserialises the signed payload
        /// into a MessageType. Any exception, including First() finding no digest, propagates to
        /// RetrieveMessages, which records it as an error.
        /// </summary>
        private MessageType ValidateAndGetMessageContents(byte[] contents, X509Certificate2 certificate, out string digestValue)
        {
            XmlDocument messageDocument = new XmlDocument();
            messageDocument.LoadXml(Encoding.UTF8.GetString(contents));
            messageDocument.XspVerifySignature(new CertificateVerifier());
            digestValue = Convert.ToBase64String(messageDocument.XspGetDigestValues().First());
            return messageDocument.XspGetPayloadFromSignedDocument().Deserialize<MessageType>();
        }
    }
}
