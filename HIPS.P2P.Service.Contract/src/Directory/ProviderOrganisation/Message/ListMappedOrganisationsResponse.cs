/*
 * Returns the mapped provider organisations as a list in Data. The DTO type is fully qualified
 * because the bare name ProviderOrganisation resolves to this namespace.
 */
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderOrganisation.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_organisation")]
	public class ListMappedOrganisationsResponse : DataResponseBase<List<HIPS.P2P.Service.Contract.Common.DTO.ProviderOrganisation>>
	{

		public ListMappedOrganisationsResponse()
		{
			// Data starts as an empty list, not null.
			Data = new List<HIPS.P2P.Service.Contract.Common.DTO.ProviderOrganisation>();
		}

	}

}
