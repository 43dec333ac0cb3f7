using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.ProviderIndividual.Message
{
	/// <summary>
	/// Response to the <see cref="SearchRequest"/> message
	/// </summary>
	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/provider_individual")]
	public class SearchResponse : DataResponseBase<SearchResult>
	{
		/// <inheritdoc />
		public SearchResponse()
		{
		}

	}

}
