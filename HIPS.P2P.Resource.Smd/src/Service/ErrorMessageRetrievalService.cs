/*
 * Reads SMD error log entries from the error message retrieval service. The constructor binds the
 * proxy to the "SmdErrorMessageRetrievalEndPoint" configuration. Retrieve sends the limit, reports
 * the service's total count through the out parameter, and maps the whole response into an
 * ActivityResult. Faults are not caught here and reach the caller.
 */
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Smd.Mapping;
using HIPS.SMD.Client.Proxy;
using HIPS.SMD.Service.Contract.Types.Error;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Common.Model.UserIdentity;

namespace HIPS.P2P.Resource.Smd.Service
{
    #region Class Declarations

    public class ErrorMessageRetrievalService : ResourceAccessServiceBase<ErrorMessageRetrievalProxy>, IDisposable
    {
        #region Constructors

        public ErrorMessageRetrievalService(UserBase userContext) : base(userContext)
        {
            this.ClientProxy = new ErrorMessageRetrievalProxy("SmdErrorMessageRetrievalEndPoint");
        }

        #endregion

        #region Members

        public ActivityResult<List<SmdLogEntry>> Retrieve(int limit, out int totalNumberAvailable)
        {
            retrieveRequest request = new retrieveRequest()
            {
                retrieve = new retrieve()
                {
                    limit = limit
                }
            };

            retrieveResponse1 response = this.ClientProxy.retrieve(request);

            // The total comes from the response itself, so it is only set once the call has
            // returned.
            totalNumberAvailable = response.retrieveResponse.totalNumberAvailable;
            return ObjectMapper.Map<ActivityResult<List<SmdLogEntry>>>(response);
        }

        #endregion

        /// <summary>
        /// An explicit interface member cannot be called by name through this, so the call binds to
        /// the class's other accessible Dispose method and does not call itself.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.Dispose();
        }
    }

    #endregion
}
