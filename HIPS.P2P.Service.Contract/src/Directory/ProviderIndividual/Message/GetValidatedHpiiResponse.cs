/*
 * Returns a ValidatedHpii in Data. The constructor does not assign Data, so it stays at its
 * default until the service sets it.
 */
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderIndividual.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_individual")]
	public class GetValidatedHpiiResponse : DataResponseBase<ValidatedHpii>
	{

		public GetValidatedHpiiResponse()
		{
		}

	}

}
