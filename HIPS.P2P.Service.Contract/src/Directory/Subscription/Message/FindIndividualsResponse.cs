using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.Subscription.Message
{
	/// <summary>
	/// Response to the <see cref="FindIndividualsRequest"/> message
	/// </summary>
	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/subscription")]
	public class FindIndividualsResponse : DataResponseBase<SearchResult>
	{
		/// <inheritdoc />
		public FindIndividualsResponse()
		{
		}

	}

}
