/*
 * Validates consumer identities (IHI) through the HIPS IHI proxy. Every method maps the user
 * context to UserDetails and the consumer into the proxy's input type. It then passes them to the
 * matching proxy call and maps the proxy result back into an ActivityResult of ConsumerIdentity.
 */
using System;

using Torvirix.VendorLibrary.HI;

using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.P2P.Common.Resource;
using HIPS.Client.Proxy;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Resource.Hips.Mapping;


namespace HIPS.P2P.Resource.Hips.Service
{
    public class IhiService : ResourceAccessServiceBase<IHIProxy>, IDisposable
    {
        public IhiService(UserBase userContext) : base(userContext) 
        {
            this.ClientProxy = new IHIProxy("IhiEndPoint");
        }

        #region F77 IHI
        public ActivityResult<ConsumerIdentity> GetValidatedIhi(ConsumerIdentity consumer)
        {
            var u = ObjectMapper.Map<CommonSchemas.UserDetails>(base.UserContext);
            // The consumer is reduced to an Mrn for the lookup, and its date of birth is passed to
            // the proxy separately.
            var mrn = ObjectMapper.Map<Mrn>(consumer);
            return ObjectMapper.Map<ActivityResult<ConsumerIdentity>>(base.ClientProxy.GetValidatedIhi(mrn, consumer.DateOfBirth, u));
        }

        public ActivityResult<ConsumerIdentity> ValidateSendingPatient(ConsumerIdentity consumer)
        {
            var u = ObjectMapper.Map<CommonSchemas.UserDetails>(base.UserContext);
            // Same inputs as GetValidatedIhi, sent to the sending-patient validation call instead.
            var mrn = ObjectMapper.Map<Mrn>(consumer);
            return ObjectMapper.Map<ActivityResult<ConsumerIdentity>>(base.ClientProxy.ValidateSendingPatient(mrn, consumer.DateOfBirth, u));
        }

        /// <summary>
        /// Unlike the sending-side methods, the caller supplies the HPI-O, which is passed through
        /// unchanged, and the consumer is mapped whole into the service-contract
        /// ParticipatingConsumer.
        /// </summary>
        public ActivityResult<ConsumerIdentity> ValidateReceivingPatient(ParticipatingConsumer consumer, string hpio)
        {
            var u = ObjectMapper.Map<CommonSchemas.UserDetails>(base.UserContext);
            var c = ObjectMapper.Map<ServiceContracts.Common.DTO.ParticipatingIndividual.ParticipatingConsumer>(consumer);
            return ObjectMapper.Map<ActivityResult<ConsumerIdentity>>(base.ClientProxy.ValidateReceivingPatient(c, hpio, u));
        }
        #endregion

        #region IDispose
        void IDisposable.Dispose()
        {
            base.Dispose();
        }
        #endregion
    }
}
