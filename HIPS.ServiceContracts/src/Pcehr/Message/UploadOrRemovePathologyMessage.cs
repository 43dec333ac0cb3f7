/*
 * Defines the request and empty response for uploading or removing a pathology report, shaped like
 * the imaging version; the HL7 message text must be non-null.
 */
using System.ServiceModel;
using HIPS.ServiceContracts.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Pcehr.Message
{
    /// <summary>
    /// Report bytes and ReportLocation are unvalidated optional members that follow the HL7 message
    /// in the body order.
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class UploadOrRemovePathologyRequest : RequestBase
    {
        /// <summary>
        /// HL7 message
        /// </summary>
        [MessageBodyMember(Order = 1)]
        [NotNullValidator]
        public string HL7Message { get; set; }

        /// <summary>
        /// Report
        /// </summary>
        [MessageBodyMember(Order = 2)]
        public byte[] Report { get; set; }

        /// <summary>
        /// Report location
        /// </summary>
        [MessageBodyMember(Order = 3)]
        public string ReportLocation { get; set; }

    }

    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class UploadOrRemovePathologyResponse : ResponseBase
    {
    }
}
