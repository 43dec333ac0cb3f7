/*
 * Requests the subscription definitions and carries no body members beyond those of RequestBase.
 */
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.Subscription.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/subscription")]
	public class ListSubscriptionDefinitionsRequest : RequestBase
	{

		public ListSubscriptionDefinitionsRequest()
		{
		}

	}

}
