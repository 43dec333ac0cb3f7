/*
 * Retrieves unsealed messages from the decrypter service's retrieval endpoint and maps them to
 * SealedMessage models. Retrieve sends only the limit, sets the out parameter from the response
 * list's totalNumberAvailable, and maps the whole response into an ActivityResult. Faults are not
 * caught here and reach the caller unchanged, unlike in the SMD retrieval service, which maps them
 * to SmdServiceException.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Umr = HIPS.Decrypter.Service.Contract.Types.Umr;

using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Smd.Mapping;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.Decrypter.Client.Proxy;

namespace HIPS.P2P.Resource.Smd.Service
{
    #region Class Declarations

    public class UnsealedMessageRetrievalService : ResourceAccessServiceBase<UnsealedMessageRetrievalProxy>, IDisposable
    {
        #region Constructors

        public UnsealedMessageRetrievalService(UserBase userContext) : base(userContext)
        {
            this.ClientProxy = new UnsealedMessageRetrievalProxy("SmdUnsealedMessageRetrievalEndPoint");
        }

        #endregion

        #region Members

        public ActivityResult<List<SealedMessage>> Retrieve(int limit, out int totalNumberAvailable)
        {

            Umr.retrieveRequest request = new Umr.retrieveRequest
            {
                retrieve = new Umr.retrieve
                {
                    limit = limit
                }
            };
            Umr.retrieveResponse1 response = this.ClientProxy.retrieve(request);
            // Unlike the error log response, the count here sits under the response's list
            // element.
            totalNumberAvailable = response.retrieveResponse.list.totalNumberAvailable;
            return ObjectMapper.Map<ActivityResult<List<SealedMessage>>>(response);
        }

        #endregion

        /// <summary>
        /// An explicit interface member cannot be called by name through this, so the call binds to
        /// the class's other accessible Dispose method.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.Dispose();
        }
    }

    #endregion
}
