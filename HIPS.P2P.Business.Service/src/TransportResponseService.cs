/*
 * Records a warning against a sealed message as a local, non-final transport response, copying its
 * invocation identifier and its sender and receiver organisations from the message payload.
 */
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;
using System;

namespace HIPS.P2P.Business.Service
{
    public class TransportResponseService : BusinessServiceBase
    {
        public TransportResponseService(UserBase userContext)
            : base(userContext)
        {
        }

        /// <summary>
        /// sealedMessage must have MessagePayload loaded and message must be non-null, or the
        /// property reads below throw a NullReferenceException.
        /// </summary>
        public void AddWarningTransportResponse(SealedMessage sealedMessage, ActivityMessage message)
        {
            using (var transportResponseRepository = new TransportResponseRepository(UserContext, true))
            {
                var transportResponse = new TransportResponse();

                transportResponse.SealedMessageId = sealedMessage.SealedMessageId;
                transportResponse.Message = message.Description;
                // A null code falls back to the fixed SMD warning code URI.
                transportResponse.ResponseCode = message.Code ?? "http://ns.electronichealth.net.au/smd/codes/Warning";
                transportResponse.TransportResponseClassId = (int)Common.TransportResponseClass.Warning;
                transportResponse.TransportResponseStatusId = (int)Common.TransportResponseStatus.Outbound_Local;
                transportResponse.InvocationIdentifier = sealedMessage.InvocationIdentifier;
                transportResponse.SenderOrganisationId = sealedMessage.MessagePayload.SenderOrganisationId;
                transportResponse.SenderOrganisationUri = sealedMessage.MessagePayload.SenderOrganisationUri;
                // The source organisation reuses the sender's URI rather than a separate value.
                transportResponse.SourceOrganisationUri = sealedMessage.MessagePayload.SenderOrganisationUri;
                transportResponse.ReceiverOrganisationId = sealedMessage.MessagePayload.ReceiverOrganisationId;
                transportResponse.ReceiverOrganisationUri = sealedMessage.MessagePayload.ReceiverOrganisationUri;
                transportResponse.ResponseTime = DateTime.Now;
                // Each call gets a fresh random identifier of the form urn:uuid:{guid}, so
                // repeated warnings for the same message stay distinct.
                transportResponse.ResponseIdentifier = string.Format("urn:uuid:{0}", Guid.NewGuid().ToString());
                transportResponse.Final = false;

                transportResponseRepository.Add(transportResponse);
            }
        }
    }
}
