/*
 * Fetches and removes transport responses held by the transport response retrieval service for the
 * accessing organisation. Retrieve and Remove both name that organisation with an HPI-O URI built
 * from the user context's AccessingHpio. Both turn retrieval, removal and standard faults into an
 * SmdServiceException through the fault profile and throw it. Retrieve reports the service's total
 * count through its out parameter, and Remove sends the response identifiers of items the caller
 * passes in.
 */
using System;
using System.Linq;
using System.ServiceModel;

using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Smd.Mapping;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.SMD.Client.Proxy;
using System.Collections.Generic;
using Trr = HIPS.SMD.Service.Contract.Types.Trr;

namespace HIPS.P2P.Resource.Smd.Service
{
    #region Class Declarations

    public class TransportResponseRetrievalService : ResourceAccessServiceBase<TransportResponseRetrievalProxy>, IDisposable
    {
        #region Constructors

        public TransportResponseRetrievalService(UserBase userContext) : base(userContext)
        {
            this.ClientProxy = new TransportResponseRetrievalProxy("SmdTransportResponseRetrievalEndPoint");
        }

        #endregion

        #region Members

        public ActivityResult<List<TransportResponse>> Retrieve(int limit, out int totalNumberAvailable)
        {
            Trr.retrieveRequest request = new Trr.retrieveRequest()
            {
                retrieve = new Trr.retrieve()
                {
                    limit = limit,
                    allAvailable = false,
                    organisation = $"http://ns.electronichealth.net.au/id/hi/hpio/1.0/{this.UserContext.AccessingHpio}"
                }
            };
            try
            {
                Trr.retrieveResponse1 response = this.ClientProxy.retrieve(request);
                // The total is read only after a successful call. On a fault the method throws, so
                // the out value never reaches the caller.
                totalNumberAvailable = response.retrieveResponse.list.totalNumberAvailable; 
               return ObjectMapper.Map<ActivityResult<List<TransportResponse>>>(response);
            }
            catch (FaultException<Trr.RetrieveErrorType> retrieveException)
            {
                throw ObjectMapper.Map<SmdServiceException>(retrieveException);
            }
            catch (FaultException<global::HIPS.SMD.Service.Contract.Types.StandardErrorType> standardException)
            {
                throw ObjectMapper.Map<SmdServiceException>(standardException);
            }
        }

        public void Remove(List<TransportResponse> transportResponses)
        {
            Trr.removeRequest request = new Trr.removeRequest()
            {
                @remove = new Trr.remove()
                {
                    force = false,
                    responseId = transportResponses.Select(tr => tr.ResponseIdentifier).ToArray(),
                    organisation = $"http://ns.electronichealth.net.au/id/hi/hpio/1.0/{this.UserContext.AccessingHpio}"
                }
            };
            try
            {
                this.ClientProxy.remove(request);
            }
            catch (FaultException<Trr.RemoveErrorType> removeException)
            {
                throw ObjectMapper.Map<SmdServiceException>(removeException);
            }
            catch (FaultException<global::HIPS.SMD.Service.Contract.Types.StandardErrorType> standardException)
            {
                throw ObjectMapper.Map<SmdServiceException>(standardException);
            }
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
