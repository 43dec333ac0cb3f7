/*
 * Fetches the reference profile from Neps with no parameters and returns it as an ActivityResult
 * of ReferenceProfile. It follows the same path as ReferenceDataService: a client bound to a named
 * endpoint and the organisation's certificate, credentials mapped from the user context, the call
 * wrapped in RetryHelper, and faults mapped into results.
 */
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Resource.Neps.Contract.ReferenceData;
using HIPS.P2P.Resource.Neps.Mapping;
using HIPS.P2P.Resource.Neps.Utility;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace HIPS.P2P.Resource.Neps.Service
{
    public class ReferenceProfileService : HIPS.P2P.Common.Resource.ResourceAccessServiceBase<GetReferenceProfilePortTypeClient>, IDisposable
    {

        public ReferenceProfileService(UserBase userContext, AccessingOrganisation organisationContext)
            : base(userContext)
        {
            this.ClientProxy = new GetReferenceProfilePortTypeClient("NepsReferenceProfileEndPoint");
            base.SetClientCertificate(organisationContext.NepsClientCertSerial);
        }

        public ActivityResult<ReferenceProfile> GetReferenceProfile()
        {
            GetReferenceProfileRequest request;

            try
            {
                request = new GetReferenceProfileRequest();
            }
            catch (ArgumentException ae)
            {
                return new ActivityResult<ReferenceProfile>()
                {
                    Status = ActivityStatus.Error,
                    Messages = new List<ActivityMessage>() { new ActivityMessage { Description = ae.Message, Code = ae.GetType().Name } }
                };
            }

            // credentials is passed by ref inside the lambda, so a retry reuses whatever the
            // previous attempt wrote back.
            NepsCredentials credentials = HIPS.P2P.Resource.Neps.Mapping.ObjectMapper.Map<HIPS.P2P.Resource.Neps.Contract.ReferenceData.NepsCredentials>(this.UserContext);

            try
            {
                // The mapped result is returned as it is, with no profile fields overwritten.
                return HIPS.P2P.Resource.Neps.Mapping.ObjectMapper.Map<HIPS.P2P.Common.Model.ActivityResult<ReferenceProfile>>(
                    RetryHelper.InvokeWithRetry<GetReferenceProfileResponse>(() => this.ClientProxy.GetReferenceProfile(ref credentials, request), this.AuditRecords)
                );
            }
            catch (FaultException<Contract.serviceMessages> fe)
            {
                // The detail is used when the fault carries serviceMessages, and the exception
                // itself is used for other FaultExceptions. Timeouts and communication errors left
                // after retrying propagate.
                return Mapping.ObjectMapper.Map<ActivityResult<ReferenceProfile>>(fe.Detail);
            }
            catch (FaultException fe)
            {
                return Mapping.ObjectMapper.Map<ActivityResult<ReferenceProfile>>(fe);
            }
        }

        void IDisposable.Dispose()
        {
            base.Dispose();
        }

    }
}
