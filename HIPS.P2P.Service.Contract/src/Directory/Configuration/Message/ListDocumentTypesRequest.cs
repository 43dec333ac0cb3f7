/*
 * Has no body members of its own, so a document-type listing request carries only what RequestBase
 * supplies.
 */
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.Configuration.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/configuration")]
	public class ListDocumentTypesRequest : RequestBase
	{

		public ListDocumentTypesRequest()
		{
		}

	}

}
