using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Common.Message;

namespace HIPS.ServiceContracts.Cda.Message
{
    /// <summary>
    /// Represents a request to get the content of a CDA document.
    /// </summary>
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Cda.Namespace)]
    public class GetCdaContentRequest : RequestBase
    {
        /// <summary>
        /// The CDA document whose content is requested.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public CdaDocument Document;
    }

    /// <summary>
    /// Represents a response to a request to get the content of a CDA document.
    /// </summary>
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Cda.Namespace)]
    public class GetCdaContentResponse : DataResponseBase<CdaDocumentContent>
    {
    }
}
