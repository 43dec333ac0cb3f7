/*
 * Asks for one area of interest to be added to a subscription; the area is required and validated
 * as a nested object.
 */
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.Subscription.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/subscription")]
	public class AddAreaOfInterestRequest : RequestBase
	{

		/// <summary>
		/// Without ValidateActualType, the nested checks follow the rules of the declared
		/// AreaOfInterest type.
		/// </summary>
		[MessageBodyMember(Order = 2)]
		[ObjectValidator]
		[NotNullValidator]
		public AreaOfInterest AreaOfInterest { get; set; }

		public AddAreaOfInterestRequest()
		{
		}

	}

}
