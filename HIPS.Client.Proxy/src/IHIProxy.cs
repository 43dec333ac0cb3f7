using System;
using System.ServiceModel;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.IhiSchemas.Schemas;
using HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual;
using HIPS.ServiceContracts.ServiceInterfaces;

namespace HIPS.Client.Proxy
{
    /// <summary>
    /// Thin proxy over the HIPS IHI service contract; the outcome of each call comes back in the
    /// HipsResponse of the result.
    /// </summary>
    public class IHIProxy : ClientBase<IIHIService>
    {
        /// <summary>
        /// The name must match an endpoint element in the client configuration, or construction
        /// throws.
        /// </summary>
        public IHIProxy(string endpointName) : base(endpointName)
        {
        }

        public ValidatedIhiResponse GetValidatedIhi(Mrn patientIdentifier, DateTime dateOfBirth, UserDetails user)
        {
            return Channel.GetValidatedIhi(patientIdentifier, dateOfBirth, user);
        }

        public ValidatedIhiResponse ValidateSendingPatient(Mrn patientIdentifier, DateTime dateOfBirth, UserDetails user)
        {
            return Channel.ValidateSendingPatient(patientIdentifier, dateOfBirth, user);
        }

        public ValidatedIhiResponse ValidateReceivingPatient(ParticipatingConsumer consumer, string hpio, UserDetails user)
        {
            return Channel.ValidateReceivingPatient(consumer, hpio, user);
        }
    }
}
