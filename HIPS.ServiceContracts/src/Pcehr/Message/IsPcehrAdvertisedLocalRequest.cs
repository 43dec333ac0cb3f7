/*
 * Defines a request naming only a patient, and a response whose data is an IsPcehrAdvertisedLocal
 * object, for asking whether a PCEHR is advertised locally for that patient.
 */
using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.DTO.PatientIdentifier;
using HIPS.ServiceContracts.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Pcehr.Message
{
    /// <summary>
    /// The identifier must be non-null and is validated using its runtime subtype.
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class IsPcehrAdvertisedLocalRequest : RequestBase
    {
        /// <summary>
        /// The Patient
        /// </summary>
        [MessageBodyMember(Order = 1)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public PatientIdentifierBase PatientIdentifier { get; set; }
    }

    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class IsPcehrAdvertisedLocalResponse : DataResponseBase<IsPcehrAdvertisedLocal>
    {
    }
}
