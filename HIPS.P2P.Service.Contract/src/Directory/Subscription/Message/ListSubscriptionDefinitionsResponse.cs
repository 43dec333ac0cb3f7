/*
 * Returns areas of interest as a list. Unlike the other list responses, the constructor does not
 * create the list, so Data stays null until it is assigned.
 */
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.Subscription.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/subscription")]
	public class ListSubscriptionDefinitionsResponse : DataResponseBase<List<AreaOfInterest>>
	{

		public ListSubscriptionDefinitionsResponse()
		{
		}

	}

}
