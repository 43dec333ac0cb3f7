/*
 * Defines the request and response for a patient's health record overview: the request names the
 * patient and how many characters of clinical synopsis to show, and the response carries one
 * HealthRecordOverview.
 */
using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO.PatientIdentifier;
using HIPS.ServiceContracts.Common.DTO.Views;
using HIPS.ServiceContracts.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Pcehr.Message
{
    /// <summary>
    /// ClinicalSynopsisLength is a non-nullable int, so it holds 0 when the caller does not set it.
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class GetHealthRecordOverviewRequest : RequestBase
    {
        /// <summary>
        /// The Patient
        /// </summary>
        [MessageBodyMember(Order = 1)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public PatientIdentifierBase PatientIdentifier { get; set; }

        /// <summary>
        /// Number of characters to display on Clinical Synopsis
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public int ClinicalSynopsisLength { get; set; }
    }

    /// <summary>
    /// The data is a single overview object, not a list.
    /// </summary>
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class GetHealthRecordOverviewResponse : DataResponseBase<HealthRecordOverview>
    {
    }
}
