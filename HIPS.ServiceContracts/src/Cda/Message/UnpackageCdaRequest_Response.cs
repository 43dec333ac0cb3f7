using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Common.Message;

namespace HIPS.ServiceContracts.Cda.Message
{
    /// <summary>
    /// Represents a request to unpacakge a CDA document from the PCEHR XDM format.
    /// </summary>
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Cda.Namespace)]
    public class UnpackageCdaRequest : RequestBase
    {
        /// <summary>
        /// The CDA package to be unpackaged.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public CdaPackage Package;
    }

    /// <summary>
    /// Represents a response to a request to unpackage a CDA document from the PCEHR XDM format.
    /// </summary>
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Cda.Namespace)]
    public class UnpackageCdaResponse : DataResponseBase<CdaDocument>
    {
    }
}
