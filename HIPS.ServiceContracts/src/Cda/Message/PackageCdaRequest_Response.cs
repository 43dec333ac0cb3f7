using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Common.Message;

namespace HIPS.ServiceContracts.Cda.Message
{
    /// <summary>
    /// Represents a request to pacakge a CDA document according to the requested format.
    /// </summary>
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Cda.Namespace)]
    public class PackageCdaRequest : RequestBase
    {
        /// <summary>
        /// The CDA document to be packaged.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public CdaDocument Document;

        /// <summary>
        /// The ouput format required.
        /// </summary>
        [MessageBodyMember(Order = 2)]
        public CdaPackageFormat Format;

        /// <summary>
        /// Gets or sets the hospital code of the Sender.
        /// </summary>
        [MessageBodyMember(Order = 3)]
        public string HospitalCode { get; set; }

        /// <summary>
        /// Gets or sets the hospital code system.
        /// </summary>
        [MessageBodyMember(Order = 4)]
        public string HospitalCodeSystem { get; set; }

        /// <summary>
        /// Gets or sets the SMD invocation identifier (or null if the send-to-me-doctor is not to be used).
        /// </summary>
        [MessageBodyMember(Order = 5)]
        public string SmdInvocationIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the sender of the clinical document.
        /// </summary>
        [MessageBodyMember(Order = 6)]
        public MessageAddressee Sender { get; set; }

        /// <summary>
        /// Gets or sets the recipient of the clinical document.
        /// </summary>
        [MessageBodyMember(Order = 7)]
        public MessageAddressee Recipient { get; set; }
    }

    /// <summary>
    /// Represents a response to a request to pacakge a CDA document according to the requested format.
    /// </summary>
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Cda.Namespace)]
    public class PackageCdaResponse : DataResponseBase<CdaPackage>
    {
    }
}
