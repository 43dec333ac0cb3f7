using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.DTO.PatientIdentifier;
using HIPS.ServiceContracts.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Pcehr.Message
{
    /// <summary>
    /// Refreshes a patient's participation status. DisclosureFacility has no not-null check, so it
    /// may be left out. When it is supplied, its content is validated by its concrete type.
    /// ForceRefresh is required and selects whether cached status may be used or PCEHR must be
    /// queried.
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class RefreshPatientParticipationStatusRequest : RequestBase
    {
        /// <summary>
        /// The Patient
        /// </summary>
        [MessageBodyMember(Order = 1)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public PatientIdentifierBase PatientIdentifier { get; set; }

        /// <summary>
        /// Optional: Request disclose only within the nominated facility's consent
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [ObjectValidator(ValidateActualType = true)]
        public HospitalIdentifier DisclosureFacility { get; set; }

        ///<summary>
        /// Determines whether to disregard caching and query PCEHR for up-to-date information
        ///</summary>
        [MessageBodyMember(Order = 3)]
        [NotNullValidator]
        public ForceRefreshOption ForceRefresh { get; set; }

    }

    /// <summary>
    /// Returns one PatientParticipationStatus for the requested patient.
    /// </summary>
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class RefreshPatientParticipationStatusResponse : DataResponseBase<PatientParticipationStatus>
    {
    }
}
