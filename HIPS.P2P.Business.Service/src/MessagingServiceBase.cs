/*
 * Shared groundwork for services that send and receive sealed messages, built on the repositories
 * and on the provider organisation, provider individual and interaction record services. Inbound
 * methods change a message's transport response and status, and outbound helpers choose a
 * receiver's interaction record, validate HPI-O and HPI-I values, and store a payload with its
 * first sealed message. Most lookups open a short-lived repository per call, and multi-step writes
 * are wrapped in a TransactionScope so related rows change together. Sender and receiver search
 * criteria are assembled as expression trees that callers can pass to SealedMessageRepository
 * queries, and the accessing organisation network id from OrganisationContext scopes every HPI-O
 * and HPI-I match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography.X509Certificates;
using System.Transactions;
using Exception=HIPS.P2P.Common.Exception;
using HIPS.P2P.Business.Utility;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Data.DataAccess;
using HIPS.P2P.Data.DataAccess.Repository;
using HIPS.P2P.Data.DataAccess.Utility;
using HIPS.P2P.Resource.Hips.Service;
using HIPS.P2P.Common.Model.UserIdentity;
using MessageStatus = HIPS.P2P.Common.MessageStatus;
using MessageDirection = HIPS.P2P.Common.MessageDirection;
using TransportResponseStatus = HIPS.P2P.Common.TransportResponseStatus;
using TransportResponseClass = HIPS.P2P.Common.TransportResponseClass;
using PayloadPackaging = HIPS.P2P.Common.PayloadPackaging;
using ProviderIdentifierStatus = HIPS.P2P.Common.ProviderIdentifierStatus;
using HIPS.P2P.Common.Extensions;
using CertificateUtility = HIPS.P2P.Business.Utility.CertificateUtility;

namespace HIPS.P2P.Business.Service {
    /// <summary>
    /// Base class whose protected helpers are shared by the derived messaging services; it holds no
    /// state beyond what BusinessServiceBase supplies, such as UserContext and OrganisationContext.
    /// </summary>
    public class MessagingServiceBase : BusinessServiceBase {
        public MessagingServiceBase(UserBase userContext) : base(userContext) {}
        /// <summary>
        /// Moves the single undelivered transport response of an inbound message to aborted and, if
        /// the message is still in the received state, settles the message as removed or failed
        /// depending on the response class.
        /// </summary>
        public void AbortResponse(string invocationIdentifier) {
            // Transport responses are eagerly loaded here because the undelivered one is picked
            // from that collection without another query.
            SealedMessage message = GetSealedMessage(invocationIdentifier,
                MessageDirection.Inbound, sm => sm.TransportResponses);
            // SingleOrDefault throws InvalidOperationException if more than one response is
            // undelivered, so at most one undelivered response per message is expected.
            TransportResponse transportResponse = message.TransportResponses.SingleOrDefault( 
                tr => tr.TransportResponseStatusId == (int)TransportResponseStatus.Inbound_Undelivered);
            if (transportResponse == null) {
                throw new Exception.ItemNotFoundException(
                    "Unable to retrieve the undelivered transport response associated with the " +
                    "sealed message. Item not found.");
            } else {
                // The response update and the message status update run in one TransactionScope,
                // so an abort never leaves the response aborted while the message keeps its old
                // status.
                using (TransactionScope scope = new TransactionScope()) {
                    using (TransportResponseRepository repo = new TransportResponseRepository(UserContext, true)) {
                        transportResponse.TransportResponseStatusId = (int)TransportResponseStatus.Inbound_Aborted;
                        repo.Modify(transportResponse);
                    }
                    // Only a message still in Inbound_Received is changed; a message already in
                    // another status keeps it and only the response is aborted.
                    if (message.MessageStatusId == (int)MessageStatus.Inbound_Received) {
                        // A successful response class means the message was handled, so aborting
                        // delivery of its response removes the message; any other class marks the
                        // message as failed.
                        if (transportResponse.TransportResponseClassId == (int)TransportResponseClass.Success) {
                            SetMessageStatus(message, MessageStatus.Inbound_Removed);
                        } else {
                            SetMessageStatus(message, MessageStatus.Inbound_Failed);
                        }
                    }
                    // Without Complete the scope rolls back both modifications when it is
                    // disposed.
                    scope.Complete();
                }
            }
        }
        /// <summary>
        /// Puts an expired or aborted transport response of an inbound message back into the
        /// undelivered state so it can be delivered again; any other state is refused.
        /// </summary>
        public void RetryResponse(string invocationIdentifier) {
            using (SealedMessageRepository messageRepo = new SealedMessageRepository(UserContext, true)) {
                // Messages are listed by invocation identifier in every direction, and
                // ValidateGetMessage then picks the first inbound one or throws if there is none.
                List<SealedMessage> messages = messageRepo.List(
                    i => i.InvocationIdentifier == invocationIdentifier,
                    sm => sm.TransportResponses);
                SealedMessage message = ValidateGetMessage(messages, MessageDirection.Inbound);
                // Unlike AbortResponse, no status filter is applied here, and SingleOrDefault
                // throws if the message has more than one transport response.
                TransportResponse transportResponse = 
                    message.TransportResponses.SingleOrDefault();
                if (transportResponse == null) {
                    throw new Exception.ItemNotFoundException(
                        "Unable to retrieve the transport response associated with the " +
                        "sealed message. Item not found.");
                } else {
                    // Retry is allowed for exactly two states, Inbound_Expired and
                    // Inbound_Aborted; an undelivered or delivered response raises
                    // MessageValidationException.
                    if (transportResponse.TransportResponseStatusId !=
                            (int)TransportResponseStatus.Inbound_Expired &&
                        transportResponse.TransportResponseStatusId !=
                            (int)TransportResponseStatus.Inbound_Aborted) {
                        throw new Exception.MessageValidationException(
                            "Transport response delivery can only be retried if " +
                            "the transport response is expired or aborted.");
                    } else {
                        using (TransportResponseRepository repo = new TransportResponseRepository(UserContext, true)) {
                            transportResponse.TransportResponseStatusId = (int)TransportResponseStatus.Inbound_Undelivered;
                            repo.Modify(transportResponse);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Loads the sealed message with the given invocation identifier and direction, eagerly
        /// including any navigation properties passed in, and throws ItemNotFoundException when no
        /// row matches.
        /// </summary>
        protected SealedMessage GetSealedMessage(string invocationIdentifier, 
                MessageDirection messageDirection,
                params Expression<Func<SealedMessage, object>>[] navigationProperties) {
            using (SealedMessageRepository smRepo = new SealedMessageRepository(UserContext, true)) {
                SealedMessage sealedMessage = smRepo.Get(
                    i => i.InvocationIdentifier == invocationIdentifier && 
                         i.MessageDirectionId == (int)messageDirection,
                    navigationProperties);
                if (sealedMessage == null) {
                    throw new Exception.ItemNotFoundException(
                        string.Format("Unable to retrieve Sealed Message with Invocation Identifier '{0}'. Item could not be found.", 
                        invocationIdentifier));
                }
                // Raises MessageValidationException with the expected and actual direction names
                // if the loaded message's direction differs from the requested one.
                if (sealedMessage.MessageDirectionId != (int)messageDirection) {
                    throw new Exception.MessageValidationException(
                        string.Format("The Message Direction of the Sealed Message is invalid. Expected {0}, found {1}.",
                        messageDirection, (MessageDirection)sealedMessage.MessageDirectionId));
                }
                return sealedMessage;
            }
        }
        /// <summary>
        /// Returns every sealed message that shares the given payload id, in any direction or
        /// status; an unknown id yields whatever the repository returns for no matches.
        /// </summary>
        protected List<SealedMessage> GetSealedMessages(int messagePayloadId) {
            using (SealedMessageRepository repo = new SealedMessageRepository(UserContext, true)) {
                return repo.List(i => i.MessagePayloadId == messagePayloadId);
            }
        }
        /// <summary>
        /// Writes the new status onto the passed entity and persists it at once; inside an outer
        /// TransactionScope, as in AbortResponse, the write joins that transaction.
        /// </summary>
        protected void SetMessageStatus(SealedMessage sealedMessage, MessageStatus messageStatus) {
            using (SealedMessageRepository repo = new SealedMessageRepository(UserContext, true)) {
                sealedMessage.MessageStatusId = (int)messageStatus;
                repo.Modify(sealedMessage);
            }
        }
        /// <summary>
        /// A payload counts as a CDA document when its scheme is packaged as XdmZip or Hl7Mdm, the
        /// same two packagings GetInteractionRecordCda searches for; the scheme must be loaded or
        /// PayloadScheme is null.
        /// </summary>
        protected bool IsCdaDocument(MessagePayload payload) {
            if (payload.PayloadScheme.PayloadPackagingId == (int)PayloadPackaging.XdmZip ||
                payload.PayloadScheme.PayloadPackagingId == (int)PayloadPackaging.Hl7Mdm) {
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Looks up the local HPI-O record for a provider organisation identifier through
        /// ProviderOrganisationService.
        /// </summary>
        protected ProviderOrganisationHpio GetHpio(ProviderOrganisationIdentifier identifier) {
            ProviderOrganisationService providerOrganisationService = new ProviderOrganisationService(UserContext);
            return providerOrganisationService.GetLocalProviderOrganisationHpio(identifier);
        }
        /// <summary>
        /// Looks up the local HPI-O record matching the given HPI-O through
        /// ProviderOrganisationService.
        /// </summary>
        protected ProviderOrganisationHpio GetHpio(ProviderOrganisationHpio hpio) {
            ProviderOrganisationService providerOrganisationService = new ProviderOrganisationService(UserContext);
            return providerOrganisationService.GetLocalProviderOrganisationHpio(hpio);
        }
        /// <summary>
        /// Builds a candidate HPI-O from the provider's employer HPI-O and name in the current
        /// network and returns the local record if one exists.
        /// </summary>
        protected ProviderOrganisationHpio GetHpio(ParticipatingProvider provider) {
            ProviderOrganisationHpio requestedHpio = new ProviderOrganisationHpio {
                Value = provider.EmployerHpio,
                LegalName = provider.EmployerName,
                AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId
            };
            // When no local record exists the unsaved candidate is returned instead, so its
            // ProviderOrganisationId stays 0; SaveMessageSubmission turns a 0 sender organisation
            // id into null.
            return GetHpio(requestedHpio) ?? requestedHpio;
        }
        /// <summary>
        /// Finds the accessing organisation whose HpiO equals the HPI-O value; the result is null
        /// when none matches.
        /// </summary>
        protected AccessingOrganisation GetAccessingOrganisation(ProviderOrganisationHpio hpio) {
            AccessingOrganisation accessingOrganisation;
            using (AccessingOrganisationRepository repo = new AccessingOrganisationRepository(UserContext, true)) {
                accessingOrganisation = repo.Get(ao => ao.HpiO == hpio.Value);
            }
            return accessingOrganisation;
        }
        /// <summary>
        /// Wraps a participating provider's HPI-I and names into an identity and resolves it
        /// through the general GetHpii overload, labelling errors as "provider".
        /// </summary>
        protected ProviderIndividualHpii GetHpii(ParticipatingProvider provider) {
            ProviderIndividualIdentity providerIndividualIdentity = new ProviderIndividualIdentity {
                FamilyName = provider.FamilyName, 
                GivenName = provider.GivenNames, 
                Hpii = new ProviderIndividualHpii {
                    Value = provider.Hpii, 
                    FamilyName = provider.FamilyName, 
                    GivenNames = provider.GivenNames,
                    AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId
                }
            };
            return GetHpii(providerIndividualIdentity, "provider");
        }
        /// <summary>
        /// Resolves an identity to a local HPI-I and checks the supplied names against it, or
        /// builds an unsaved HPI-I when the requested value is not held locally. The label only
        /// appears in exception messages.
        /// </summary>
        protected ProviderIndividualHpii GetHpii(ProviderIndividualIdentity identity, string hpiiLabel) {
            ProviderIndividualService providerIndividualService = new ProviderIndividualService(UserContext);
            ProviderIndividualHpii requestedHpii = identity.Hpii;
            ProviderIndividualHpii localHpii;
            // An explicit HPI-I takes priority; the identity's other identifier is used for the
            // lookup only when no HPI-I was supplied.
            if (requestedHpii != null) {
                localHpii = providerIndividualService.GetHpii(requestedHpii);
            } else {
                localHpii = providerIndividualService.GetHpii(identity.Identifier);
            }
            if (localHpii != null) {
                // Name checks ignore case and pass when the caller gave no family name. Given
                // names also pass when either side is empty, on an exact match, or when the
                // caller's name equals one space-separated word of the local names: local "MARY
                // ANNE" accepts "Anne", but local "MARY" rejects "Mary Anne".
                bool matchingFamilyName = string.IsNullOrEmpty(identity.FamilyName) || identity.FamilyName.ToUpper() == localHpii.FamilyName.ToUpper();
                bool matchingGivenName =  string.IsNullOrEmpty(localHpii.GivenNames) || string.IsNullOrEmpty(identity.GivenName) || localHpii.GivenNames.ToUpper() == identity.GivenName.ToUpper() ||
                    localHpii.GivenNames.ToUpper().Split(' ').Contains(identity.GivenName.ToUpper());
                // A family name mismatch is reported first; the given name is only reported when
                // the family name matched.
                if (!matchingFamilyName) {
                    throw new Exception.IdentifierAcquisitionException(string.Format(
                        "Family name {0} specified for {1} individual does not match {2} in LHSD.", 
                        identity.FamilyName, hpiiLabel, localHpii.FamilyName));
                } else if (!matchingGivenName) {
                    throw new Exception.IdentifierAcquisitionException(string.Format(
                        "Given name {0} specified for {1} individual does not match {2} in LHSD.", 
                        identity.GivenName, hpiiLabel, localHpii.GivenNames));
                }

            } else if (requestedHpii != null) {
                if (string.IsNullOrEmpty(identity.FamilyName)) {
                    throw new Exception.IdentifierAcquisitionException(string.Format(
                    "Family name must be specified for {0} individual because HPI-I {1} was not found in the LHSD.",
                    hpiiLabel, requestedHpii.Value));
                }
                requestedHpii.FamilyName = identity.FamilyName;
                requestedHpii.GivenNames = identity.GivenName;
                // Clearing the validation date and setting status None marks the new HPI-I as
                // never validated, in the current accessing organisation network.
                requestedHpii.DateLastValidated = null;
                requestedHpii.ProviderIdentifierStatusId = (int)ProviderIdentifierStatus.None;
                requestedHpii.AccessingOrganisationNetworkId = OrganisationContext.AccessingOrganisationNetworkId;
                return requestedHpii;
            }
            // Reached when a local HPI-I was found and the names matched, or when no HPI-I was
            // requested and the identifier lookup also found nothing, in which case null is
            // returned.
            return localHpii;
        }
        /// <summary>
        /// Blocks on the hospital list from ReferenceService and returns the first hospital whose
        /// Hpio equals the value given, or null when none matches.
        /// </summary>
        protected Hospital GetHospital(ProviderOrganisationHpio hpio) {
            using (ReferenceService referenceService = new ReferenceService(UserContext)) {
                return referenceService.ListHospitals().Result.FirstOrDefault(h => h.Hpio == hpio.Value);
            }
        }
        /// <summary>
        /// Returns the payload encryption certificate of the accessing organisation that owns this
        /// HPI-O, or null when it cannot be used.
        /// </summary>
        protected X509Certificate2 GetCertificate(ProviderOrganisationHpio hpio) {
            string serialNumber;
            using (AccessingOrganisationRepository repo = new AccessingOrganisationRepository(UserContext, true)) {
                // The certificate serial number stored on the accessing organisation record is the
                // key used to search the local machine's personal store.
                serialNumber = repo.Get(o => o.HpiO == hpio.Value).SmdPayloadEncryptionCertSerial;
            }
            try {
                X509Certificate2 certificate = CertificateUtility.GetCertificate(serialNumber, X509FindType.FindBySerialNumber, StoreName.My, StoreLocation.LocalMachine, false);
                // A certificate without a private key cannot decrypt payloads, so it is logged as
                // an error and null is returned rather than the certificate.
                if (certificate.PrivateKey == null) {
                    Log.Error("Private Key is null.");
                    return null;
                } else {
                    return certificate;
                }
            } catch (ArgumentException e) {
                Log.Exception(UserContext, e, null);
                return null;
            }

        }
        /// <summary>
        /// Validates an HPI-O and reports the outcome in an ActivityResult whose Result is true
        /// when valid. With requireLocal the local validated provider organisation must succeed;
        /// otherwise a failed local check falls back to validation by the
        /// ValidateProviderOrganisationHpioViaNeps call.
        /// </summary>
        protected ActivityResult<bool> ValidateHpio(ProviderOrganisationHpio hpio, string hpioLabel, bool requireLocal = false) {
            ProviderOrganisationService providerOrganisationService = new ProviderOrganisationService(UserContext);
            ActivityResult<bool> result = new ActivityResult<bool>();
            bool isValid = false;
            try {
                // Any of the four identifier or not-found exceptions below marks local validation
                // as failed; other exception types propagate to the caller.
                providerOrganisationService.GetValidatedProviderOrganisation(hpio);
                isValid = true;
            } catch (HIPS.P2P.Common.Exception.IdentifierAcquisitionException e) {
                // Failure messages are recorded here only when local validation is required, since
                // otherwise the fallback below decides the result and reports its own message.
                if (requireLocal) {
                    result.Messages.Add(new ActivityMessage {
                        Description = string.Format("The {0}'s HPI-O could not be validated. {1}", hpioLabel, e.Message),
                        Level = ActivityMessageLevel.Error,
                        Origin = "torvirix.hips.p2p"
                    });
                }
            } catch (HIPS.P2P.Common.Exception.IdentifierValidationException e) {
                if (requireLocal) {
                    result.Messages.Add(new ActivityMessage {
                        Description = string.Format("The {0}'s HPI-O could not be validated. {1}", hpioLabel, e.Message),
                        Level = ActivityMessageLevel.Error,
                        Origin = "torvirix.hips.p2p"
                    });
                }
            } catch (HIPS.P2P.Common.Exception.IdentifierResolvedValidationException e) {
                if (requireLocal) {
                    result.Messages.Add(new ActivityMessage {
                        Description = string.Format("The {0}'s HPI-O could not be validated. {1}", hpioLabel, e.Message),
                        Level = ActivityMessageLevel.Error,
                        Origin = "torvirix.hips.p2p"
                    });
                }
            } catch (HIPS.P2P.Common.Exception.ItemNotFoundException e) {
                if (requireLocal) {
                    result.Messages.Add(new ActivityMessage {
                        Description = string.Format("The {0}'s HPI-O could not be validated. {1}", hpioLabel, e.Message),
                        Level = ActivityMessageLevel.Error,
                        Origin = "torvirix.hips.p2p"
                    });
                }
            }
            // The fallback runs only when local validation failed and is not required; an HPI-O it
            // returns counts as valid only if IsActive is true, and a null result adds an error
            // message whose detail part is empty.
            if (!isValid && !requireLocal) {
                ProviderOrganisationHpio organisationHpio = providerOrganisationService.ValidateProviderOrganisationHpioViaNeps(hpio);
                if (organisationHpio != null) {
                    isValid = organisationHpio.IsActive();
                } else {
                    result.Messages.Add(new ActivityMessage {
                        Description = string.Format("The {0}'s HPI-O could not be validated. {1}", hpioLabel, null),
                        Level = ActivityMessageLevel.Error,
                        Origin = "torvirix.hips.p2p"
                    });
                }
            }
            // Status is derived from the most severe message level, so an invalid HPI-O that
            // produced no message, such as an inactive fallback result, still has Result false.
            result.Result = isValid;
            result.Status = result.Messages.GetMostCriticalLevel().ToActivityStatus();
            return result;
        }
        /// <summary>
        /// Validates an HPI-I through ProviderIndividualService and returns an ActivityResult with
        /// Result true on success and error messages on the four handled failures.
        /// </summary>
        protected ActivityResult<bool> ValidateHpii(ProviderIndividualHpii hpii, string hpiiLabel) {
            ActivityResult<bool> result = new ActivityResult<bool>();
            bool isValid = false;
            try {
                ProviderIndividualService providerIndividualService = new ProviderIndividualService(UserContext);
                ActivityResult<ProviderIndividualHpii> validateHpiiResult = providerIndividualService.GetValidatedHpii(hpii);
                // On success the messages list is replaced with the service's own messages, so any
                // warnings it raised drive the final status.
                result.Messages = validateHpiiResult.Messages;
                isValid = true;
            } catch (HIPS.P2P.Common.Exception.IdentifierAcquisitionException e) {
                result.Messages.Add(new ActivityMessage {
                    Description = string.Format("The {0}'s HPI-I could not be validated. {1}", hpiiLabel, e.Message),
                    Level = ActivityMessageLevel.Error,
                    Origin = "torvirix.hips.p2p"
                });
            } catch (HIPS.P2P.Common.Exception.IdentifierValidationException e) {
                result.Messages.Add(new ActivityMessage {
                    Description = string.Format("The {0}'s HPI-I could not be validated. {1}", hpiiLabel, e.Message),
                    Level = ActivityMessageLevel.Error,
                    Origin = "torvirix.hips.p2p"
                });
            } catch (HIPS.P2P.Common.Exception.IdentifierResolvedValidationException e) {
                result.Messages.Add(new ActivityMessage {
                    Description = string.Format("The {0}'s HPI-I could not be validated. {1}", hpiiLabel, e.Message),
                    Level = ActivityMessageLevel.Error,
                    Origin = "torvirix.hips.p2p"
                });
            } catch (HIPS.P2P.Common.Exception.ItemNotFoundException e) {
                result.Messages.Add(new ActivityMessage {
                    Description = string.Format("The {0}'s HPI-I could not be validated. {1}", hpiiLabel, e.Message),
                    Level = ActivityMessageLevel.Error,
                    Origin = "torvirix.hips.p2p"
                });
            }
            // The status comes from the most severe collected message, so a successful validation
            // carrying warnings can still report a non-success status.
            result.Result = isValid;
            result.Status = result.Messages.GetMostCriticalLevel().ToActivityStatus();
            return result;
        }
        /// <summary>
        /// Chooses the active interaction record that lets the receiving organisation take the
        /// given payload scheme over sealed message delivery, refreshing stored records once when
        /// none are held locally. Returns null when no active record exists.
        /// </summary>
        protected InteractionRecord GetInteractionRecordBinary(ProviderOrganisationHpio receiverHpio, string payloadSchemeUri) {
            PayloadScheme payloadScheme;
            using (PayloadSchemeRepository repo = new PayloadSchemeRepository(UserContext, true)) {
                // The payload scheme must exist locally because it is passed to the refresh below;
                // a missing scheme raises ItemNotFoundException before any interaction record
                // query.
                payloadScheme = repo.Get(ps => ps.QualifiedIdentifier == payloadSchemeUri);
                if (payloadScheme == null) {
                    throw new Exception.ItemNotFoundException(
                        string.Format("Unable to retrieve Payload Scheme with Qualified Identifier '{0}'. Item could not be found.", 
                        payloadSchemeUri));
                }
            }
            using (InteractionRecordRepository interactionRecordRepository = new InteractionRecordRepository(UserContext, true)) {
                List<InteractionRecord> interactionRecords = GetCandidateInteractionRecords(receiverHpio, payloadSchemeUri, interactionRecordRepository);
                // No stored records: the receiver's NHSDO identifier, with its type and
                // organisation loaded, is used to retrieve records for this scheme, and the
                // candidate query runs again.
                if (interactionRecords.Count == 0) {
                    ProviderOrganisationIdentifier identifier;
                    using (ProviderOrganisationIdentifierRepository repo = new ProviderOrganisationIdentifierRepository(UserContext, true)) {
                        identifier = repo.Get(a => a.ProviderOrganisationId == receiverHpio.ProviderOrganisationId &&
                            a.ProviderIdentifierTypeId == (int) NationalProviderIdentifierType.NHSDO,
                            poi => poi.ProviderIdentifierType,               
                            poi => poi.ProviderIdentifierType.IdentifierType,
                            poi => poi.ProviderOrganisation);
                    }
                    InteractionRecordService interactionRecordService = new InteractionRecordService(UserContext);
                    interactionRecordService.RetrieveInteractionRecords(identifier, new List<PayloadScheme> { payloadScheme },
                                                                        null);
                    interactionRecords = GetCandidateInteractionRecords(receiverHpio, payloadSchemeUri, interactionRecordRepository);
                }
                // Only active records are kept; the highest delegate priority wins and ties go to
                // the higher payload scheme priority. For priorities (2,1), (2,3) and (1,9) the
                // record with (2,3) is chosen.
                if (interactionRecords.Count > 0) {
                    InteractionRecordService interactionRecordService = new InteractionRecordService(UserContext);
                    return interactionRecords.Where(ir => interactionRecordService.IsActive(ir))
                        .OrderByDescending(ir => ir.Delegate.PriorityNumber)
                        .ThenByDescending(ir => ir.PayloadScheme.PriorityNumber)
                        .FirstOrDefault();
                }
                return null;
            }
        }

        /// <summary>
        /// Lists stored interaction records of the receiver organisation for one payload scheme URI
        /// and the fixed sealed message delivery service interface, loading the delegate, scheme
        /// and organisation data that the selection and callers read.
        /// </summary>
        private static List<InteractionRecord> GetCandidateInteractionRecords(ProviderOrganisationHpio receiverHpio,
                                                                              string payloadSchemeUri,
                                                                              InteractionRecordRepository repo) {
            return repo.List(
                ir => ir.ProviderOrganisationId == receiverHpio.ProviderOrganisationId && 
                      ir.PayloadScheme.QualifiedIdentifier == payloadSchemeUri &&
                      ir.ServiceInterface.QualifiedIdentifier == "http://ns.electronichealth.net.au/smd/intf/SealedMessageDelivery/TLS/2010",     
                ir => ir.Delegate, ir => ir.ServiceInterface, ir => ir.PayloadScheme,
                ir => ir.ProviderOrganisation, ir => ir.ProviderOrganisation.ProviderOrganisationIdentifiers, 
                ir => ir.ProviderOrganisation.ProviderOrganisationHpios);
        }
        /// <summary>
        /// Chooses an active interaction record for sending a CDA document of the given type code
        /// to the receiver, using every XdmZip or Hl7Mdm payload scheme of that type. Works like
        /// GetInteractionRecordBinary otherwise.
        /// </summary>
        protected InteractionRecord GetInteractionRecordCda(ProviderOrganisationHpio receiverHpio, string documentType) {
            List<PayloadScheme> payloadSchemes;
            using (PayloadSchemeRepository repo = new PayloadSchemeRepository(UserContext, true)) {
                payloadSchemes = repo.List(i => i.DocumentType.Code == documentType
                                               &&
                                               (i.PayloadPackagingId == (int) PayloadPackaging.XdmZip ||
                                                i.PayloadPackagingId == (int) PayloadPackaging.Hl7Mdm));
                // At least one matching payload scheme must exist, otherwise ItemNotFoundException
                // is thrown before any interaction record lookup.
                if (payloadSchemes.Count == 0) {
                    throw new Exception.ItemNotFoundException(
                        string.Format("Unable to retrieve payload schemes for Document Type '{0}'. Item could not be found.",
                        documentType));
                }
            }
            using (InteractionRecordRepository interactionRecordRepository = new InteractionRecordRepository(UserContext, true)) {
                List<InteractionRecord> interactionRecords = GetCandidateInteractionRecordsByDocumentType(
                    receiverHpio, documentType, interactionRecordRepository);
                if (interactionRecords.Count == 0) {
                    ProviderOrganisationIdentifier identifier;
                    using (ProviderOrganisationIdentifierRepository repo = new ProviderOrganisationIdentifierRepository(UserContext, true)) {
                        identifier = repo.Get(a => a.ProviderOrganisationId == receiverHpio.ProviderOrganisationId &&
                            a.ProviderIdentifierTypeId == (int)NationalProviderIdentifierType.NHSDO,
                            poi => poi.ProviderIdentifierType,
                            poi => poi.ProviderIdentifierType.IdentifierType,
                            poi => poi.ProviderOrganisation);
                    }
                    InteractionRecordService interactionRecordService = new InteractionRecordService(UserContext);
                    // All matching payload schemes are passed to the refresh at once, so records
                    // for any of the packagings can be retrieved in one call.
                    interactionRecordService.RetrieveInteractionRecords(identifier, payloadSchemes, null);
                    interactionRecords = GetCandidateInteractionRecordsByDocumentType(receiverHpio, documentType, interactionRecordRepository);
                }
                // Same choice as the binary path: active records only, ordered by delegate
                // priority and then payload scheme priority, both descending.
                if (interactionRecords.Count > 0) {
                    InteractionRecordService interactionRecordService = new InteractionRecordService(UserContext);
                    return interactionRecords
                        .Where(ir => interactionRecordService.IsActive(ir))
                        .OrderByDescending(ir => ir.Delegate.PriorityNumber)
                        .ThenByDescending(ir => ir.PayloadScheme.PriorityNumber)
                        .FirstOrDefault();
                }
                return null;
            }
        }

        /// <summary>
        /// Lists stored interaction records of the receiver for the document type code over the
        /// fixed sealed message delivery service interface, limited to two payload packaging ids,
        /// loading the data needed for selection.
        /// </summary>
        private static List<InteractionRecord> GetCandidateInteractionRecordsByDocumentType(ProviderOrganisationHpio receiverHpio,
                                                                                            string documentType, InteractionRecordRepository repo) {
            return repo.List(ir => ir.ProviderOrganisationId == receiverHpio.ProviderOrganisationId && 
                ir.PayloadScheme.DocumentType.Code == documentType &&
                ir.ServiceInterface.QualifiedIdentifier == "http://ns.electronichealth.net.au/smd/intf/SealedMessageDelivery/TLS/2010" &&
                (ir.PayloadScheme.PayloadPackagingId == 1 || ir.PayloadScheme.PayloadPackagingId == 2),
                ir => ir.Delegate, ir => ir.ServiceInterface, ir => ir.PayloadScheme,
                ir => ir.PayloadScheme.DocumentType, ir => ir.ProviderOrganisation,
                ir => ir.ProviderOrganisation.ProviderOrganisationIdentifiers, 
                ir => ir.ProviderOrganisation.ProviderOrganisationHpios);
        }
        /// <summary>
        /// Stores an outbound submission as one payload row with one Outbound_Undelivered sealed
        /// message, both added in a single TransactionScope. Patient, sender HPI-I and receiver
        /// HPI-I may be null; the HPI-Os and interaction record are required.
        /// </summary>
        protected void SaveMessageSubmission(ParticipatingConsumer patient,
                ProviderOrganisationHpio senderHpio, ProviderIndividualHpii senderHpii,
                ProviderOrganisationHpio receiverHpio, ProviderIndividualHpii receiverHpii,
                byte[] contents, InteractionRecord interactionRecord, DateTime expiry, string invocationIdentifier) {
            using (TransactionScope scope = new TransactionScope()) {
                ProviderIdentifierService providerIdentifierService = new ProviderIdentifierService(UserContext);
                using (MessagePayloadRepository messagePayloadRepository = new MessagePayloadRepository(UserContext, true)) {
                    MessagePayload messagePayload = new MessagePayload();
                    messagePayload.Contents = contents;
                    messagePayload.PayloadSchemeId = interactionRecord.PayloadSchemeId;
                    // Patient details are copied onto the payload so they stay with the message;
                    // without a patient these fields are left unset, and the sex id only when a
                    // sex is given.
                    if (patient != null) {
                        messagePayload.DateOfBirth = patient.DateOfBirth;
                        messagePayload.FamilyName = patient.FamilyName;
                        messagePayload.GivenNames = patient.GivenNames;
                        messagePayload.Ihi = patient.Ihi;
                        if (patient.Sex != null) {
                            messagePayload.SexId = patient.Sex.SexId;
                        }
                    }
                    if (receiverHpii != null) {
                        // An id of 0 means the HPI-I is not stored locally, as with the unsaved
                        // HPI-I from GetHpii, so the foreign key is left null and the qualified
                        // URI alone identifies the individual.
                        messagePayload.ReceiverIndividualId = receiverHpii.ProviderIndividualId != 0 ? receiverHpii.ProviderIndividualId : (int?)null;
                        messagePayload.ReceiverIndividualUri = receiverHpii.ToQualifiedUri();
                    }
                    // The receiver organisation id is stored as given, while the sender
                    // organisation id below gets the same 0-to-null handling as the individuals.
                    messagePayload.ReceiverOrganisationId = receiverHpio.ProviderOrganisationId;
                    messagePayload.ReceiverOrganisationUri = receiverHpio.ToQualifiedUri();
                    if (senderHpii != null) {
                        messagePayload.SenderIndividualId = senderHpii.ProviderIndividualId != 0 ? senderHpii.ProviderIndividualId : (int?)null;
                        messagePayload.SenderIndividualUri = senderHpii.ToQualifiedUri();
                    }
                    messagePayload.SenderOrganisationId = senderHpio.ProviderOrganisationId != 0 ? senderHpio.ProviderOrganisationId : (int?)null;
                    messagePayload.SenderOrganisationUri = senderHpio.ToQualifiedUri();
                    // The sealed message records the chosen interaction record and the caller's
                    // invocation identifier, which later lookups such as GetSealedMessage use to
                    // find it.
                    SealedMessage sealedMessage = new SealedMessage();
                    sealedMessage.CreationTime = DateTime.Now;
                    sealedMessage.ExpiryTime = expiry;
                    sealedMessage.InteractionRecordId = interactionRecord.InteractionRecordId;
                    sealedMessage.InvocationIdentifier = invocationIdentifier;
                    sealedMessage.MessageDirectionId = (int)MessageDirection.Outbound;
                    sealedMessage.MessageStatusId = (int)MessageStatus.Outbound_Undelivered;
                    // Adding the sealed message to the payload's collection lets a single Add
                    // persist both rows together.
                    messagePayload.SealedMessages.Add(sealedMessage);
                    messagePayloadRepository.Add(messagePayload);
                }
                scope.Complete();
            }
        }
        /// <summary>
        /// Builds a fresh identifier as "urn:uuid:" followed by a new GUID in its default
        /// hyphenated form, giving 45 characters in total.
        /// </summary>
        protected string GenerateInvocationIdentifier() {
            return "urn:uuid:" + Guid.NewGuid();
        }
        /// <summary>
        /// Records each activity message as a warning transport response on an outbound message; a
        /// message of any other direction raises ArgumentException before anything is written.
        /// </summary>
        protected void CreateLocalTransportResponsesForOutboundMessage(SealedMessage sealedMessage, IEnumerable<ActivityMessage> messages) {
            if (sealedMessage.MessageDirectionId != (int)MessageDirection.Outbound) {
                throw new ArgumentException("Local transport response must be created for an outbound message.", "sealedMessage");
            }
            TransportResponseService transportResponseService = new TransportResponseService(UserContext);
            foreach (ActivityMessage message in messages) {
                transportResponseService.AddWarningTransportResponse(sealedMessage, message);
            }
        }
        /// <summary>
        /// Checks that an outbound message may be retried: it must exist, be outbound, and no
        /// message sharing its payload may still be in delivery.
        /// </summary>
        protected void ValidateRetryOutboundMessage(SealedMessage message, SealedMessageRepository repo) {
            if (message == null) {
                throw new Exception.ItemNotFoundException("Unable to find outbound message.");
            }
            else if (message.MessageDirectionId != (int)MessageDirection.Outbound) {
                throw new Exception.MessageValidationException("The message direction is invalid.");
            }
            else if (repo.List(o => o.MessagePayloadId == message.MessagePayloadId).Any(o => o.MessageStatusId != (int)MessageStatus.Outbound_Removed && 
                                                                                              o.MessageStatusId != (int)MessageStatus.Outbound_Acknowledged &&
                                                                                              o.MessageStatusId != (int)MessageStatus.Outbound_Failed &&
                                                                                              o.MessageStatusId != (int)MessageStatus.Outbound_Expired &&
                                                                                              o.MessageStatusId != (int)MessageStatus.Outbound_Delivered &&
                                                                                              o.MessageStatusId != (int)MessageStatus.Outbound_Responded)) {
                throw new Exception.MessageValidationException("Delivery still in progress.");
            }
        }
        /// <summary>
        /// Returns the first message of the requested direction from the list; a null or empty list
        /// raises ItemNotFoundException, while a list with only the other direction raises
        /// MessageValidationException.
        /// </summary>
        protected SealedMessage ValidateGetMessage(List<SealedMessage> messages, MessageDirection direction) {
            if (messages == null || messages.Count == 0) {
                throw new Exception.ItemNotFoundException(string.Format("Unable to find {0} message.", 
                    direction == MessageDirection.Inbound ? "inbound" : "outbound"));
            }
            SealedMessage message = messages.FirstOrDefault(o => o.MessageDirectionId == (int)direction);
            if (message == null) {
                throw new Exception.MessageValidationException("The message direction is invalid.");
            }
            return message;
        }
        /// <summary>
        /// Builds one criterion per sender and merges them through the Any extension on the list of
        /// expressions; provider identifier types are fetched once and shared by every sender.
        /// </summary>
        protected Expression<Func<SealedMessage, bool>> GetSendersCriterion(List<MessageAddressee> senders) {
            List<ProviderIdentifierType> providerIdentifierTypes = new ProviderIdentifierService(UserContext).ListProviderIdentifierTypes(true);
            List<Expression<Func<SealedMessage, bool>>> senderCriteria = new List<Expression<Func<SealedMessage, bool>>>();
            foreach (MessageAddressee sender in senders) {
                senderCriteria.Add(GetSenderCriterion(sender, providerIdentifierTypes));
            }
            return senderCriteria.Any();
        }
        /// <summary>
        /// Builds one criterion per receiver and merges them through the Any extension, fetching
        /// the provider identifier types once for all receivers.
        /// </summary>
        protected Expression<Func<SealedMessage, bool>> GetReceiversCriterion(List<MessageAddressee> receivers) {
            List<ProviderIdentifierType> providerIdentifierTypes = new ProviderIdentifierService(UserContext).ListProviderIdentifierTypes(true);
            List<Expression<Func<SealedMessage, bool>>> receiverCriteria = new List<Expression<Func<SealedMessage, bool>>>();
            foreach (MessageAddressee receiver in receivers) {
                receiverCriteria.Add(GetReceiverCriterion(receiver, providerIdentifierTypes));
            }
            return receiverCriteria.Any();
        }
        /// <summary>
        /// Turns one sender addressee into a filter on the sender side of a sealed message's
        /// payload. Each supplied organisation or individual detail adds a criterion, the parts of
        /// each are merged through All, and both sides are merged through All.
        /// </summary>
        private Expression<Func<SealedMessage, bool>> GetSenderCriterion(MessageAddressee sender,
            List<ProviderIdentifierType> providerIdentifierTypes) {
            List<Expression<Func<SealedMessage, bool>>> senderCriteria = new List<Expression<Func<SealedMessage, bool>>>();
            var organisation = sender.Organisation;
            if (organisation != null) {
                List<Expression<Func<SealedMessage, bool>>> organisationCriteria = new List<Expression<Func<SealedMessage, bool>>>();
                var identifier = organisation.Identifier;
                if (identifier != null) {
                    List<Expression<Func<SealedMessage, bool>>> identifierCriteria = new List<Expression<Func<SealedMessage, bool>>>();
                    // Matches an identifier already linked to the stored sender organisation by
                    // type code and value.
                    identifierCriteria.Add(sm => sm.MessagePayload.SenderOrganisation.ProviderOrganisationIdentifiers.Any(poi => poi.ProviderIdentifierType.Code == 
                        identifier.ProviderIdentifierType.Code && poi.Value == identifier.Value));
                    // SingleOrDefault throws if two identifier types share the code and both have
                    // a URI qualifier; a type without a qualifier gives no URI alternative.
                    ProviderIdentifierType providerIdentifierType = providerIdentifierTypes.SingleOrDefault(pit => pit.Code == identifier.ProviderIdentifierType.Code
                        && !string.IsNullOrEmpty(pit.UriQualifier));
                    if (providerIdentifierType != null) {
                        // This overwrites the identifier type on the caller's addressee object so
                        // ToQualifiedUri can use the qualifier; the replacement has the same code,
                        // so the criterion built above still compares the same code.
                        identifier.ProviderIdentifierType = providerIdentifierType;
                        // The URI is computed now into a local string, so the expression captures
                        // a plain value and can also match payloads stored with a sender URI but
                        // no linked organisation.
                        string uri = identifier.ToQualifiedUri();
                        identifierCriteria.Add(sm => sm.MessagePayload.SenderOrganisationUri == uri);
                    }
                    organisationCriteria.Add(identifierCriteria.Any());
                }

                var orgHpio = organisation.Hpio;
                if (orgHpio != null) {
                    List<Expression<Func<SealedMessage, bool>>> hpioCriteria = new List<Expression<Func<SealedMessage, bool>>>();
                    // An HPI-O matches either a stored sender HPI-O with the same value in the
                    // current accessing organisation network, or the stored sender organisation
                    // URI built from it.
                    hpioCriteria.Add(sm => sm.MessagePayload.SenderOrganisation.ProviderOrganisationHpios.Any(poh => poh.Value == orgHpio.Value &&
                                                                                                                      poh.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId));
                    string uri = orgHpio.ToQualifiedUri();
                    hpioCriteria.Add(sm => sm.MessagePayload.SenderOrganisationUri == uri);
                    organisationCriteria.Add(hpioCriteria.Any());
                }
                // The organisation name must equal the stored legal name exactly when given; an
                // empty name adds no criterion.
                if (!string.IsNullOrEmpty(organisation.OrganisationName)) {
                    organisationCriteria.Add(sm => sm.MessagePayload.SenderOrganisation.LegalName == organisation.OrganisationName);
                }
                senderCriteria.Add(organisationCriteria.All());
            }
            var individual = sender.Individual;
            if (individual != null) {
                List<Expression<Func<SealedMessage, bool>>> individualCriteria = new List<Expression<Func<SealedMessage, bool>>>();
                if (individual.Identifier != null) {
                    List<Expression<Func<SealedMessage, bool>>> identifierCriteria = new List<Expression<Func<SealedMessage, bool>>>();
                    // The individual's identifier is matched through linked identifiers or, when
                    // its type has a URI qualifier, through the stored sender individual URI; the
                    // type on the caller's object is replaced as for organisations.
                    identifierCriteria.Add(sm => sm.MessagePayload.SenderIndividual.ProviderIndividualIdentifiers.Any(pii => pii.ProviderIdentifierType.Code == 
                        individual.Identifier.ProviderIdentifierType.Code && pii.Value == individual.Identifier.Value));
                    ProviderIdentifierType providerIdentifierType = providerIdentifierTypes.SingleOrDefault(pit => pit.Code == individual.Identifier.ProviderIdentifierType.Code
                        && !string.IsNullOrEmpty(pit.UriQualifier));
                    if (providerIdentifierType != null) {
                        individual.Identifier.ProviderIdentifierType = providerIdentifierType;
                        string uri = individual.Identifier.ToQualifiedUri();
                        identifierCriteria.Add(sm => sm.MessagePayload.SenderIndividualUri == uri);
                    }
                    individualCriteria.Add(identifierCriteria.Any());
                }
                // The HPI-I is matched against the linked sender individual's HPI-Is in the
                // current network only; unlike the HPI-O there is no URI alternative.
                if (individual.Hpii != null) {
                    individualCriteria.Add(sm => sm.MessagePayload.SenderIndividual.ProviderIndividualHpiis.Any(poi => poi.Value == individual.Hpii.Value &&
                                                                                                                        poi.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId));
                }
                // Family and given names each add an exact equality check on the linked sender
                // individual when they are not empty.
                if (!string.IsNullOrEmpty(individual.FamilyName)) {
                    individualCriteria.Add(sm => sm.MessagePayload.SenderIndividual.FamilyName == individual.FamilyName);
                }
                if (!string.IsNullOrEmpty(individual.GivenName)) {
                        individualCriteria.Add(sm => sm.MessagePayload.SenderIndividual.GivenName == individual.GivenName);
                }
                senderCriteria.Add(individualCriteria.All());
            }
            return senderCriteria.All();
        }
        /// <summary>
        /// Builds the receiver-side filter the same way as GetSenderCriterion, reading the
        /// payload's receiver organisation, receiver individual and receiver URIs instead.
        /// </summary>
        private Expression<Func<SealedMessage, bool>> GetReceiverCriterion(MessageAddressee receiver,
            List<ProviderIdentifierType> providerIdentifierTypes) {
            List<Expression<Func<SealedMessage, bool>>> receiverCriteria = new List<Expression<Func<SealedMessage, bool>>>();
            if (receiver.Organisation != null) {
                List<Expression<Func<SealedMessage, bool>>> organisationCriteria = new List<Expression<Func<SealedMessage, bool>>>();
                if (receiver.Organisation.Identifier != null) {
                    List<Expression<Func<SealedMessage, bool>>> identifierCriteria = new List<Expression<Func<SealedMessage, bool>>>();
                    // Identifier criteria for the receiver organisation: a linked identifier with
                    // the same type code and value, or the stored receiver organisation URI when
                    // the type has a qualifier.
                    identifierCriteria.Add(sm => sm.MessagePayload.ReceiverOrganisation.ProviderOrganisationIdentifiers.Any(poi => poi.ProviderIdentifierType.Code == 
                        receiver.Organisation.Identifier.ProviderIdentifierType.Code && poi.Value == receiver.Organisation.Identifier.Value));
                    ProviderIdentifierType providerIdentifierType = providerIdentifierTypes.SingleOrDefault(pit => pit.Code == receiver.Organisation.Identifier.ProviderIdentifierType.Code 
                        && !string.IsNullOrEmpty(pit.UriQualifier));
                    if (providerIdentifierType != null) {
                        // The identifier type on the caller's receiver addressee is replaced with
                        // the listed type so its qualified URI can be built.
                        receiver.Organisation.Identifier.ProviderIdentifierType = providerIdentifierType;
                        string uri = receiver.Organisation.Identifier.ToQualifiedUri();
                        identifierCriteria.Add(sm => sm.MessagePayload.ReceiverOrganisationUri == uri);
                    }
                    organisationCriteria.Add(identifierCriteria.Any());
                }
                if (receiver.Organisation.Hpio != null) {
                    List<Expression<Func<SealedMessage, bool>>> hpioCriteria = new List<Expression<Func<SealedMessage, bool>>>();
                    // An HPI-O matches a stored receiver HPI-O in the current network or the
                    // stored receiver organisation URI derived from it.
                    hpioCriteria.Add(sm => sm.MessagePayload.ReceiverOrganisation.ProviderOrganisationHpios.Any(poh => poh.Value == receiver.Organisation.Hpio.Value 
                        && poh.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId));
                    string uri = receiver.Organisation.Hpio.ToQualifiedUri();
                    hpioCriteria.Add(sm => sm.MessagePayload.ReceiverOrganisationUri == uri);
                    organisationCriteria.Add(hpioCriteria.Any());
                }
                // An organisation name, when given, must equal the receiver organisation's legal
                // name exactly.
                if (!string.IsNullOrEmpty(receiver.Organisation.OrganisationName)) {
                    organisationCriteria.Add(sm => sm.MessagePayload.ReceiverOrganisation.LegalName == receiver.Organisation.OrganisationName);
                }
                receiverCriteria.Add(organisationCriteria.All());
            }
            if (receiver.Individual != null) {
                List<Expression<Func<SealedMessage, bool>>> individualCriteria = new List<Expression<Func<SealedMessage, bool>>>();
                if (receiver.Individual.Identifier != null) {
                    List<Expression<Func<SealedMessage, bool>>> identifierCriteria = new List<Expression<Func<SealedMessage, bool>>>();
                    // Receiver individual identifiers follow the same linked-identifier-or-URI
                    // pattern, again replacing the type on the caller's object when a qualifier
                    // exists.
                    identifierCriteria.Add(sm => sm.MessagePayload.ReceiverIndividual.ProviderIndividualIdentifiers.Any(pii => pii.ProviderIdentifierType.Code == 
                        receiver.Individual.Identifier.ProviderIdentifierType.Code && pii.Value == receiver.Individual.Identifier.Value));
                    ProviderIdentifierType providerIdentifierType = providerIdentifierTypes.SingleOrDefault(pit => pit.Code == receiver.Individual.Identifier.ProviderIdentifierType.Code
                        && !string.IsNullOrEmpty(pit.UriQualifier));
                    if (providerIdentifierType != null) {
                        receiver.Individual.Identifier.ProviderIdentifierType = providerIdentifierType;
                        string uri = receiver.Individual.Identifier.ToQualifiedUri();
                        identifierCriteria.Add(sm => sm.MessagePayload.ReceiverIndividualUri == uri);
                    }
                    individualCriteria.Add(identifierCriteria.Any());
                }
                // The receiver HPI-I is matched only through the linked individual's HPI-Is in the
                // current network.
                if (receiver.Individual.Hpii != null) {
                    individualCriteria.Add(sm => sm.MessagePayload.ReceiverIndividual.ProviderIndividualHpiis.Any(poi => poi.Value == receiver.Individual.Hpii.Value
                        && poi.AccessingOrganisationNetworkId == OrganisationContext.AccessingOrganisationNetworkId));
                }
                // Non-empty family and given names each require exact equality with the linked
                // receiver individual's stored names.
                if (!string.IsNullOrEmpty(receiver.Individual.FamilyName)) {
                    individualCriteria.Add(sm => sm.MessagePayload.ReceiverIndividual.FamilyName == receiver.Individual.FamilyName);
                }
                if (!string.IsNullOrEmpty(receiver.Individual.GivenName)) {
                        individualCriteria.Add(sm => sm.MessagePayload.ReceiverIndividual.GivenName == receiver.Individual.GivenName);
                }
                receiverCriteria.Add(individualCriteria.All());
            }
            return receiverCriteria.All();
        }
    }
}
