/*
 * Reads the hospital list from the HIPS reference proxy, bound to the "HipsReferenceEndPoint"
 * endpoint, and wraps it in an ActivityResult for the given user.
 */
using HIPS.Client.Proxy;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Resource.Hips.Mapping;
using System;
using System.Collections.Generic;

namespace HIPS.P2P.Resource.Hips.Service
{
    public class ReferenceService : ResourceAccessServiceBase<ReferenceProxy>, IDisposable
    {
        public ReferenceService(UserBase userContext) : base(userContext) 
        {
            this.ClientProxy = new ReferenceProxy("HipsReferenceEndPoint");
        }

        public ActivityResult<List<Hospital>> ListHospitals()
        {
            var u = ObjectMapper.Map<CommonSchemas.UserDetails>(base.UserContext);

            // No error status is produced here: Status is set to OK whenever the call returns, and
            // any exception from the proxy or the mapping propagates to the caller.
            return new ActivityResult<List<Hospital>>
            {
                Result = ObjectMapper.Map<List<Hospital>>(base.ClientProxy.ListHospitals()),
                Status = Common.ActivityStatus.OK
            };
        }

        #region IDispose
        void IDisposable.Dispose()
        {
            base.Dispose();
        }
        #endregion
    }
}
