/*
 * Wraps the list of document types sent back for a ListDocumentTypesRequest.
 */
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Message;

namespace HIPS.P2P.Service.Contract.Directory.Configuration.Message
{

	[MessageContract(
		WrapperNamespace = "http://torvirix.hips.p2p/2014/03/directory/configuration")]
	public class ListDocumentTypesResponse : DataResponseBase<List<DocumentType>>
	{

		public ListDocumentTypesResponse()
		{
			// Data starts as an empty list rather than null, so items can be added at once.
			Data = new List<DocumentType>();
		}

	}

}
