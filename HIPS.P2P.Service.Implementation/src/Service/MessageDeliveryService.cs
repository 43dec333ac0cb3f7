/*
 * Exposes outbound message delivery as service operations: sending, querying, retrying, aborting
 * and fetching messages. Each operation validates the request and maps the contract user to a
 * UserBase. It then creates a new business-layer MessageDeliveryService for that user and maps its
 * result back to contract DTOs, so no state is kept between calls. Exceptions raised inside each
 * try block are logged against CommonUser and rethrown as a FaultException<ServiceOperationFault>
 * built by ObjectMapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using HIPS.P2P.Business.Service;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Fault;
using HIPS.P2P.Service.Contract.Messaging.Delivery;
using HIPS.P2P.Service.Contract.Messaging.Delivery.Message;
using HIPS.P2P.Service.Implementation.Mapping;
using HIPS.P2P.Service.Implementation.Mapping.Context;
using HIPS.P2P.Service.Implementation.Utility;
using MessageAddressee = HIPS.P2P.Common.Model.MessageAddressee;
using MessageContentPackageBase = HIPS.P2P.Common.Model.MessageContentPackageBase;
using CdaMessageContent = HIPS.P2P.Service.Contract.Common.DTO.CdaMessageContent;

namespace HIPS.P2P.Service.Implementation.Service
{
    public class MessageDeliveryService : ServiceBase<MessageDeliveryService>, IMessageDeliveryService
    {
        public SendMessageResponse SendMessage(SendMessageRequest request)
        {
            // Validation happens twice, first the general check and then the named send-message
            // rule set. Both run before the try, so their failures bypass the logging and fault
            // mapping below.
            ValidateRequest(request);
            ValidateRequest(request, "http://torvirix.hips.p2p/validation/ruleset/send_message");

            try
            {
                var user = ObjectMapper.Map<UserBase>(request.User);
                var service = new HIPS.P2P.Business.Service.MessageDeliveryService(user);

                // Sender, receiver and content package are mapped to domain types before the call,
                // while the expiry is passed as it stands.
                var sender = ObjectMapper.Map<MessageAddressee>(request.Sender);
                var receiver = ObjectMapper.Map<MessageAddressee>(request.Receiver);
                var messageContent = ObjectMapper.Map<MessageContentPackageBase>(request.ContentPackage);

                var result = service.SendMessage(sender, receiver, messageContent, request.Expiry);

                // Any activity status other than OK becomes a Warning rather than a fault, and the
                // result's messages are mapped into the response alongside the data.
                var response = new SendMessageResponse
                {
                    Status = result.Status == ActivityStatus.OK ? ResponseStatus.OK : ResponseStatus.Warning,
                    Data = result.Result,
                    Messages = ObjectMapper.Map<List<HIPS.P2P.Service.Contract.Common.DTO.Message>>(result.Messages)
                };
                return response;
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<ServiceOperationFault>>(e);
            }
        }

        public QueryMessagesResponse QueryMessages(QueryMessagesRequest request)
        {
            ValidateRequest(request);

            try
            {
                var user = ObjectMapper.Map<UserBase>(request.User);

                var senders = ObjectMapper.Map<List<MessageAddressee>>(request.Senders);
                var receivers = ObjectMapper.Map<List<MessageAddressee>>(request.Receivers);
                // A null or empty status list is turned into null, so an empty filter and a
                // missing one both reach the query the same way.
                var statuses = request.MessageStatuses.IsNullOrEmpty() ? null : request.MessageStatuses.Select(m => m.ToMessageStatus()).ToList();
                // A missing delivery period becomes an empty range. A missing Start is then
                // replaced with DateTime.MinValue and a missing End with DateTime.MaxValue, so a
                // period with only Start set queries from that Start up to DateTime.MaxValue.
                var period = request.DeliveryPeriod ?? new DateTimeRange();
                int recordLimit = request.RecordLimit;
                int recordSkipFrom = request.RecordSkipFrom;
                var outboundMessages = new HIPS.P2P.Business.Service.MessageDeliveryService(user).QueryOutboundMessages(request.InvocationIdentifiers, senders, receivers, statuses, period.Start.HasValue ? period.Start.Value : DateTime.MinValue, period.End.HasValue ? period.End.Value : DateTime.MaxValue, request.PayloadSchemes, request.DocumentTypes, recordLimit, recordSkipFrom);
                // The provider identifier types, listed with useCache set, are wrapped in a
                // mapping context that ObjectMapper receives along with the outbound messages when
                // building the OutboundSealedMessage list.
                var context = new ProviderIdentifierMappingContext(new HIPS.P2P.Business.Service.ProviderIdentifierService(user).ListProviderIdentifierTypes(useCache: true));
                var messages = ObjectMapper.Map<List<OutboundSealedMessage>>(outboundMessages, context);
                var response = new QueryMessagesResponse
                {
                    Status = ResponseStatus.OK,
                    Data = messages
                };

                return response;
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<ServiceOperationFault>>(e);
            }
        }

        public RetryMessageResponse RetryMessage(RetryMessageRequest request)
        {
            ValidateRequest(request);

            try
            {
                var service = new HIPS.P2P.Business.Service.MessageDeliveryService(ObjectMapper.Map<UserBase>(request.User));
                // The value returned by RetryMessageDelivery is mapped to a string and returned as
                // the response data.
                var messageId = ObjectMapper.Map<string>(service.RetryMessageDelivery(request.InvocationIdentifier, request.Expiry));

                var response = new RetryMessageResponse
                {
                    Status = ResponseStatus.OK,
                    Data = messageId
                };

                return response;
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<ServiceOperationFault>>(e);
            }
        }

        public AbortMessageResponse AbortMessage(AbortMessageRequest request)
        {
            ValidateRequest(request);

            try
            {
                var service = new HIPS.P2P.Business.Service.MessageDeliveryService(ObjectMapper.Map<UserBase>(request.User));
                // The business call returns nothing, so success is reported only by the OK status,
                // and a failure arrives as a fault from the catch block.
                service.AbortMessage(request.InvocationIdentifier);

                var response = new AbortMessageResponse
                {
                    Status = ResponseStatus.OK
                };

                return response;
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<ServiceOperationFault>>(e);
            }
        }

        public GetMessageResponse GetMessage(GetMessageRequest request)
        {
            ValidateRequest(request);

            try
            {
                var service = new HIPS.P2P.Business.Service.MessageDeliveryService(ObjectMapper.Map<UserBase>(request.User));
                // The plain outbound message is mapped to BinaryMessageContent, whereas
                // GetCdaMessage below asks the business service for the CDA form and maps it to
                // CdaMessageContent.
                var messageContent = service.GetOutboundMessage(request.InvocationIdentifier);
				var messageContentDTO = ObjectMapper.Map<BinaryMessageContent>(messageContent);

                var response = new GetMessageResponse
                {
                	Status = ResponseStatus.OK,
					Data = messageContentDTO
				};

                return response;
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<ServiceOperationFault>>(e);
            }
        }

		/// <summary>
		/// Differs from GetMessage only in the business call and the DTO type; the alias at the top
		/// of the file makes CdaMessageContent refer to the contract DTO.
		/// </summary>
		public GetCdaMessageResponse GetCdaMessage(GetCdaMessageRequest request)
		{
		    ValidateRequest(request);

            try
            {
                var service = new HIPS.P2P.Business.Service.MessageDeliveryService(ObjectMapper.Map<UserBase>(request.User));
                var messageContent = service.GetOutboundCdaMessage(request.InvocationIdentifier);
                var messageContentDTO = ObjectMapper.Map<CdaMessageContent>(messageContent);

                var response = new GetCdaMessageResponse
                {
                    Status = ResponseStatus.OK,
                    Data = messageContentDTO
                };

                return response;
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<ServiceOperationFault>>(e);
            }
        }
    }
}
