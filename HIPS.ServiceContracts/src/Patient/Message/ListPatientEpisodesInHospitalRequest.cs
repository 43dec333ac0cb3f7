/*
 * Defines the request and response for listing a patient's episodes in a hospital: patient
 * identifier, discharge window in days, a document flag and a document type code, answered by a
 * list of episodes.
 */
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.ServiceContracts.Common.DTO.PatientIdentifier;


namespace HIPS.ServiceContracts.Patient.Message
{
    /// <summary>
    /// Body elements follow their Order values, with the patient identifier first at 1;
    /// PatientIdentifier is validated by the rules of whichever subtype is sent.
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/patient")]
    public class ListPatientEpisodesInHospitalRequest : RequestBase
    {
        /// <summary>
        /// Patient Identifier
        /// </summary>
        [MessageBodyMember(Order = 1)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public PatientIdentifierBase PatientIdentifier { get; set; }

        /// <summary>
        /// As a non-nullable int this always has a value, 0 when not set.
        /// </summary>
        [MessageBodyMember( Order = 2)]
        [NotNullValidator]
        public int DaysDischarged { get; set; }

        [MessageBodyMember(Order = 3)]
        [NotNullValidator]
        public bool IncludeDocuments { get; set; }

        [MessageBodyMember(Order = 4)]
        [NotNullValidator]
        public string DocumentTypeCode { get; set; }

    }

    [MessageContract(WrapperNamespace = "http://torvirix.hips/2014/03/patient")]
    public class ListPatientEpisodesInHospitalResponse : DataResponseBase<List<PatientEpisode>>
    {
    }
}
