/*
 * Requests the list of mapped provider locations and carries no body members beyond those of
 * RequestBase.
 */
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderLocation.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation")]
	public class ListMappedLocationsRequest : RequestBase
	{

		public ListMappedLocationsRequest()
		{
		}

	}

}
