using System;
using System.ServiceModel;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.IhiSchemas.Schemas;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual;
using WCFExtras.Wsdl.Documentation;

namespace HIPS.ServiceContracts.ServiceInterfaces
{
    /// <summary>
    /// Contract for the HIPS IHI service operations (version 1): the validated IHI of a patient,
    /// and the checks made on the patient of a message sent or received between providers. Errors
    /// come back in the HipsResponse of the result rather than as faults.
    /// </summary>
    [XmlComments]
    [ServiceContract(Namespace = Constants.ServiceContracts.Namespace)]
    public interface IIHIService
    {
        /// <summary>
        /// Get the validated IHI of a patient, revalidating it with the HI Service when needed.
        /// </summary>
        /// <param name="patientIdentifier">The MRN of the patient at a hospital.</param>
        /// <param name="dateOfBirth">The patient's date of birth, checked against the stored one.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The patient's MRN and validated IHI, and the outcome.</returns>
        [OperationContract]
        ValidatedIhiResponse GetValidatedIhi(Mrn patientIdentifier, DateTime dateOfBirth, UserDetails user);

        /// <summary>
        /// Validate the IHI of the patient of a message about to be sent to another provider.
        /// </summary>
        /// <param name="patientIdentifier">The MRN of the patient at the sending hospital.</param>
        /// <param name="dateOfBirth">The patient's date of birth, checked against the stored one.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The patient's MRN and validated IHI, and the outcome.</returns>
        [OperationContract]
        ValidatedIhiResponse ValidateSendingPatient(Mrn patientIdentifier, DateTime dateOfBirth, UserDetails user);

        /// <summary>
        /// Find the local patient that a received message is about and validate their IHI against
        /// the consumer named in the message.
        /// </summary>
        /// <param name="consumer">The consumer named in the received message.</param>
        /// <param name="hpio">The HPI-O of the receiving organisation.</param>
        /// <param name="user">The user making the request.</param>
        /// <returns>The matching patient's MRN and validated IHI, and the outcome.</returns>
        [OperationContract]
        ValidatedIhiResponse ValidateReceivingPatient(ParticipatingConsumer consumer, string hpio, UserDetails user);
    }
}
