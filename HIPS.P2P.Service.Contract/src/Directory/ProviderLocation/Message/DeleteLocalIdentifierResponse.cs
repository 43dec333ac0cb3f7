/*
 * Acknowledges the deletion of a location's local identifier and adds nothing to what ResponseBase
 * holds.
 */
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderLocation.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation")]
	public class DeleteLocalIdentifierResponse : ResponseBase
	{

		public DeleteLocalIdentifierResponse()
		{
		}

	}

}
