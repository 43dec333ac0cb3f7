/*
 * Defines the request and response for viewing a patient's diagnostic imaging reports within a
 * date range. The request carries the patient identifier, validated by its runtime subtype, and
 * the start and end dates; the response carries the reports as a list through
 * DataViewResponseBase.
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
    /// DateFrom and DateTo are DateTime values, so each always holds a value, DateTime.MinValue
    /// when unset.
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class GetDiagnosticImagingReportViewRequest : RequestBase
    {
        /// <summary>
        /// Patient Identifier
        /// </summary>
        [MessageBodyMember(Order = 1)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public PatientIdentifierBase PatientIdentifier { get; set; }

        /// <summary>
        /// Date from which diagnostic imaging report are required
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public DateTime DateFrom { get; set; }

        /// <summary>
        /// Date to which diagnostic imaging report are required
        /// </summary>
        [MessageBodyMember(Order = 3)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public DateTime DateTo { get; set; }
    }

    /// <summary>
    /// The response shares the pcehr wrapper namespace with the request.
    /// </summary>
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/pcehr")]
    public class GetDiagnosticImagingReportViewResponse : DataViewResponseBase<List<DiagnosticImagingReport>>
    {
    }
}
