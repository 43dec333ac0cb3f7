/*
 * Requests the list of mapped provider individuals and carries no body members beyond those of
 * RequestBase.
 */
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderIndividual.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_individual")]
	public class ListMappedIndividualsRequest : RequestBase
	{

		public ListMappedIndividualsRequest()
		{
		}

	}

}
