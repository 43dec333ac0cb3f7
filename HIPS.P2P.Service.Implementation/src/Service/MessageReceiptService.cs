/*
 * Exposes inbound message receipt as service operations: querying received messages, fetching
 * their binary or CDA content, removing them, and retrying or aborting responses. Each operation
 * validates the request, maps the contract user to a UserBase and creates a fresh business service
 * for that call. That service is MessageReceiptService, or MessagingServiceBase for responses.
 * Results are mapped back to contract DTOs, and exceptions in the try blocks are logged against
 * CommonUser and turned into FaultException<ServiceOperationFault> by ObjectMapper, apart from the
 * extra handling in GetCdaMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using HIPS.P2P.Business.Service;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Service.Contract.Common;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Fault;
using HIPS.P2P.Service.Contract.Messaging.Receipt;
using HIPS.P2P.Service.Contract.Messaging.Receipt.Message;
using HIPS.P2P.Service.Implementation.Mapping;
using HIPS.P2P.Service.Implementation.Mapping.Context;
using HIPS.P2P.Service.Implementation.Utility;
using MessageAddressee = HIPS.P2P.Common.Model.MessageAddressee;
using CdaMessageContent = HIPS.P2P.Service.Contract.Common.DTO.CdaMessageContent;

namespace HIPS.P2P.Service.Implementation.Service
{
    public class MessageReceiptService : ServiceBase<MessageReceiptService>, IMessageReceiptService
    {
        public QueryMessagesResponse QueryMessages(QueryMessagesRequest request)
        {
            // As elsewhere, validation runs before the try, so its failures skip the logging and
            // fault mapping.
            ValidateRequest(request);

            try
            {
                var user = ObjectMapper.Map<UserBase>(request.User);
                var service = new HIPS.P2P.Business.Service.MessageReceiptService(user);

                var senders = ObjectMapper.Map<List<MessageAddressee>>(request.Senders);
                var receivers = ObjectMapper.Map<List<MessageAddressee>>(request.Receivers);
                // An empty or missing status filter reaches the query as null. A missing receipt
                // period falls back to an empty range whose open ends become DateTime.MinValue and
                // DateTime.MaxValue, so a range with only End set covers everything up to that
                // End.
                var statuses = request.MessageStatuses.IsNullOrEmpty() ? null : request.MessageStatuses.Select(m => m.ToMessageStatus()).ToList();
                var period = request.ReceiptPeriod ?? new DateTimeRange();
                // Record limit and skip count are passed straight through, with no defaults
                // applied here.
                var inboundMessages = service.QueryInboundMessages(senders, receivers, statuses, period.Start.HasValue ? period.Start.Value : DateTime.MinValue, period.End.HasValue ? period.End.Value : DateTime.MaxValue, request.PayloadSchemes, request.DocumentTypes, request.RecordLimit, request.RecordSkipFrom);
                // Provider identifier types, listed with useCache set, form the mapping context
                // used when mapping the inbound messages to InboundSealedMessage.
                var context = new ProviderIdentifierMappingContext(new HIPS.P2P.Business.Service.ProviderIdentifierService(user).ListProviderIdentifierTypes(useCache: true));
                var messages = ObjectMapper.Map<List<InboundSealedMessage>>(inboundMessages, context);            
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

        public RetryResponseResponse RetryResponse(RetryResponseRequest request)
        {
            ValidateRequest(request);

            try
            {
                // Responses are retried and aborted through a MessagingServiceBase built for the
                // mapped user, not through MessageReceiptService.
                var service = new MessagingServiceBase(ObjectMapper.Map<UserBase>(request.User));
                service.RetryResponse(request.InvocationIdentifier);

                var response = new RetryResponseResponse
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

        public AbortResponseResponse AbortResponse(AbortResponseRequest request)
        {
            ValidateRequest(request);

            try
            {
                var service = new MessagingServiceBase(ObjectMapper.Map<UserBase>(request.User));
                // Follows the same pattern as RetryResponse, calling AbortResponse with the
                // invocation identifier.
                service.AbortResponse(request.InvocationIdentifier);

                var response = new AbortResponseResponse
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
                var user = ObjectMapper.Map<UserBase>(request.User);
                var service = new HIPS.P2P.Business.Service.MessageReceiptService(user);

                // The request's MarkAsRead flag is forwarded with the identifier, and the returned
                // content is mapped to BinaryMessageContent.
                var messageContent = service.GetInboundMessage(request.InvocationIdentifier, request.MarkAsRead);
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

        public GetCdaMessageResponse GetCdaMessage(GetCdaMessageRequest request)
        {
            ValidateRequest(request);

            try
            {
                var user = ObjectMapper.Map<UserBase>(request.User);
                var service = new HIPS.P2P.Business.Service.MessageReceiptService(user);

                // As in GetMessage, MarkAsRead is forwarded. The CDA content is mapped to the
                // contract CdaMessageContent through the alias at the top of the file.
                var messageContent = service.GetInboundCdaMessage(request.InvocationIdentifier, request.MarkAsRead);
                var messageContentDTO = ObjectMapper.Map<CdaMessageContent>(messageContent);

                var response = new GetCdaMessageResponse
                {
                    Status = ResponseStatus.OK,
                    Data = messageContentDTO
                };

                return response;
            }
            catch (FaultException e)
            {
                Log.Exception(CommonUser, e);
                throw;
            }
            catch (Exception e)
            {
                Log.Exception(CommonUser, e);
                throw ObjectMapper.Map<FaultException<ServiceOperationFault>>(e);
            }
        }

        public RemoveMessageResponse RemoveMessage(RemoveMessageRequest request)
        {
            ValidateRequest(request);

            try
            {
                var user = ObjectMapper.Map<UserBase>(request.User);
                var service = new HIPS.P2P.Business.Service.MessageReceiptService(user);

                // Removal returns no value, so the response reports only the OK status.
                service.RemoveInboundMessage(request.InvocationIdentifier);

                var response = new RemoveMessageResponse
                {
                    Status = ResponseStatus.OK,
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
