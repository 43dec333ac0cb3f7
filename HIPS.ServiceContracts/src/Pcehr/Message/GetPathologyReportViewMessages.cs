/*
 * Defines the request and response for viewing a patient's pathology reports between two dates,
 * shaped like the diagnostic imaging view messages but returning PathologyReport items.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO.PatientIdentifier;
using HIPS.ServiceContracts.Common.DTO.Views;
using HIPS.ServiceContracts.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Pcehr.Message
{
    /// <summary>
    /// The patient identifier is checked against its runtime subtype's rules; DateFrom and DateTo
    /// are value types, so both always carry a date, DateTime.MinValue if unset.
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class GetPathologyReportViewRequest : RequestBase
    {
        /// <summary>
        /// Patient Identifier
        /// </summary>
        [MessageBodyMember(Order = 1)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public PatientIdentifierBase PatientIdentifier { get; set; }

        /// <summary>
        /// Date from which pathology report are required
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public DateTime DateFrom { get; set; }

        /// <summary>
        /// Date to which pathology report are required
        /// </summary>
        [MessageBodyMember(Order = 3)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public DateTime DateTo { get; set; }
    }

    /// <summary>
    /// The reports come back as a list inside a DataViewResponseBase, under the same pcehr wrapper
    /// namespace as the request.
    /// </summary>
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class GetPathologyReportViewResponse : DataViewResponseBase<List<PathologyReport>>
    {
    }
}
