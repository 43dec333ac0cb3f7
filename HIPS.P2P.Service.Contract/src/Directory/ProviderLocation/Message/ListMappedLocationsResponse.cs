/*
 * Returns the mapped provider locations as a list in Data. The DTO type is fully qualified because
 * the bare name ProviderLocation resolves to this namespace.
 */
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderLocation.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation")]
	public class ListMappedLocationsResponse : DataResponseBase<List<HIPS.P2P.Service.Contract.Common.DTO.ProviderLocation>>
	{

		public ListMappedLocationsResponse()
		{
			// Data starts as an empty list, not null.
			Data = new List<HIPS.P2P.Service.Contract.Common.DTO.ProviderLocation>();
		}

	}

}
