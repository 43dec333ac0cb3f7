/*
 * Publishes a sealed message through a client proxy bound to the "MessagePublishingEndpoint"
 * configuration. ObjectMapper converts the model metadata and content to contract DTOs, which are
 * wrapped in one request and sent.
 */
using System;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Client.Proxy;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Resource.Esb.Mapping;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Messaging.Publishing.Messages;

namespace HIPS.P2P.Resource.Esb.Service
{
	public class MessagePublishingService : ResourceAccessServiceBase<MessagePublishingProxy>, IDisposable
	{
		public MessagePublishingService(UserBase userContext)
			: base(userContext)
		{
			ClientProxy = new MessagePublishingProxy("MessagePublishingEndpoint");
		}

		public void PublishMessage(HIPS.P2P.Common.Model.SealedMessage metadata, MessageContent content)
		{
			var message = new PublishMessageRequest
			{
				Metadata = ObjectMapper.Map<HIPS.P2P.Service.Contract.Common.DTO.SealedMessage>(metadata),
				Content = ObjectMapper.Map<BinaryMessageContent>(content)
			};
			
			ClientProxy.PublishMessage(message);
		}

		/// <summary>
		/// Because this is an explicit implementation, Dispose is reached only through IDisposable,
		/// for example in a using block; it forwards to the base class.
		/// </summary>
		void IDisposable.Dispose()
		{
			base.Dispose();
		}
	}
}
