/*
 * Returns the mapped provider individuals as a list in Data. The DTO type is fully qualified
 * because, inside this namespace, the bare name ProviderIndividual would resolve to the namespace.
 */
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderIndividual.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_individual")]
	public class ListMappedIndividualsResponse : DataResponseBase<List<HIPS.P2P.Service.Contract.Common.DTO.ProviderIndividual>>
	{

		public ListMappedIndividualsResponse()
		{
			// Data starts as an empty list, not null.
			Data = new List<HIPS.P2P.Service.Contract.Common.DTO.ProviderIndividual>();
		}

	}

}
