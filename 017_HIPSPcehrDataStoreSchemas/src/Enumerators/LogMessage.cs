namespace HIPS.PcehrDataStore.Schemas.Enumerators
{
    /// <summary>
    /// The events the PcehrDataStore components write to the event log; the number is the event id.
    /// Members whose name starts with Error are logged as errors, Debug as debug output and the rest
    /// as information.
    /// </summary>
    public enum LogMessage
    {
        Debug = 1,
        Error = 2,
        ErrorAddressGet = 3,
        ErrorCodeSystemGet = 4,
        ErrorCodeSystemGetAll = 5,
        ErrorCountryGet = 6,
        ErrorCountryGetAll = 7,
        ErrorDuplicatePatientCheck = 8,
        ErrorHL7MessageLogGet = 9,
        ErrorHL7MessageLogGetWithDetails = 10,
        ErrorHospitalCodeGetAll = 11,
        ErrorMessageClinicalDocumentGet = 12,
        ErrorMessageClinicalDocumentGetAll = 13,
        ErrorMessageClinicalDocumentList = 14,
        ErrorMessageClinicalDocumentLocalVersionGet = 15,
        ErrorMessageHospitalHealthProviderIndividualGet = 16,
        ErrorMessagePatientMasterIhiGet = 17,
        ErrorMessagePatientMasterIhiGetAll = 18,
        ErrorMessageSexGet = 19,
        ErrorMessageStateGet = 20,
        ErrorPatientMasterIhiCount = 21,
        ErrorPatientMasterInsert = 22,
        ErrorPatientMasterNameGetAllByPatient = 23,
        ErrorRemovalStatusGet = 24,
        InfoDuplicateIhiCheckNotPerformed = 25,
        InfoMessageSexGetAll = 26,
        InfoMessageStateGetAll = 27
    }
}
