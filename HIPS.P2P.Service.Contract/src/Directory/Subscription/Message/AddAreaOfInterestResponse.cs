/*
 * Returns an AreaOfInterest in Data after an add. The constructor leaves Data unassigned.
 */
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.Subscription.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/subscription")]
	public class AddAreaOfInterestResponse : DataResponseBase<AreaOfInterest>
	{

		public AddAreaOfInterestResponse()
		{
		}

	}

}
