/*
 * Asks for one area of interest to be removed from a subscription; the area is required.
 */
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.Subscription.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/subscription")]
	public class DeleteAreaOfInterestRequest : RequestBase
	{

		/// <summary>
		/// The nested checks use the rules of the declared AreaOfInterest type, because
		/// ValidateActualType is not set.
		/// </summary>
		[MessageBodyMember(Order = 2)]
		[ObjectValidator]
		[NotNullValidator]
		public AreaOfInterest AreaOfInterest { get; set; }

		public DeleteAreaOfInterestRequest()
		{
		}

	}

}
