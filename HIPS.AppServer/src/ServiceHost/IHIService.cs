using System;
using HIPS.AppServer.ServiceHost.Mapping;
using HIPS.Common.DataStore.DataAccess;
using HIPS.CommonBusinessLogic.Ihi;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.IhiSchemas.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual;
using HIPS.ServiceContracts.ServiceInterfaces;
using ResponseStrings = HIPS.AppServer.HIPSServiceHost.Services.ResponseStrings;
using SchemaParticipatingConsumer = HIPS.CommonSchemas.Cda.ParticipatingIndividual.ParticipatingConsumer;

namespace HIPS.AppServer.ServiceHost
{
    /// <summary>
    /// The IHI service (version 1): the validated IHI of a patient, revalidated with the HI
    /// Service when it is older than the validation period, for a message about the patient that
    /// is sent or received between providers. These operations serve older clients: instead of
    /// throwing faults they log the error and return it inside the response, so callers must
    /// check the HipsResponse status.
    /// </summary>
    public class IHIService : BaseService, IIHIService
    {
        /// <summary>
        /// Gets the patient's validated IHI; the date of birth must match the stored one.
        /// </summary>
        public ValidatedIhiResponse GetValidatedIhi(Mrn patientIdentifier, DateTime dateOfBirth, UserDetails user)
        {
            try
            {
                return new PatientIhiValidation().GetValidatedIhi(patientIdentifier, dateOfBirth, user);
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.RetrievePatientIhiFailed, ex, user, LogMessage.IhiRequestFailed);
                return new ValidatedIhiResponse { HipsResponse = new HipsResponse(ex) };
            }
        }

        /// <summary>
        /// Validates the IHI of the patient of a message about to be sent: the patient's
        /// validated IHI, as GetValidatedIhi gives it.
        /// </summary>
        public ValidatedIhiResponse ValidateSendingPatient(Mrn patientIdentifier, DateTime dateOfBirth, UserDetails user)
        {
            try
            {
                return new PatientIhiValidation().GetValidatedIhi(patientIdentifier, dateOfBirth, user);
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToValidateSendingPatient, ex, user, LogMessage.IhiRequestFailed);
                return new ValidatedIhiResponse { HipsResponse = new HipsResponse(ex) };
            }
        }

        /// <summary>
        /// Finds the local patient of the organisation named by the HPI-O that a received message
        /// is about, and checks the IHI the message carries against the patient's validated IHI.
        /// </summary>
        public ValidatedIhiResponse ValidateReceivingPatient(ParticipatingConsumer consumer, string hpio, UserDetails user)
        {
            try
            {
                var schemaConsumer = consumer.Map<SchemaParticipatingConsumer>();
                return new PatientIhiValidation().CheckReceivedValidatedIhi(schemaConsumer, hpio, user);
            }
            catch (Exception ex)
            {
                EventLogger.WriteLog(ResponseStrings.ErrorUnableToValidateReceivingPatient, ex, user, LogMessage.IhiRequestFailed);
                return new ValidatedIhiResponse { HipsResponse = new HipsResponse(ex) };
            }
        }
    }
}
