/*
 * Forwards retrieve requests through a WCF channel to the unsealed message retrieval service.
 */
using System.ServiceModel;
using HIPS.Decrypter.Service.Contract.Types.Umr;

namespace HIPS.Decrypter.Client.Proxy
{
    public class UnsealedMessageRetrievalProxy : ClientBase<Service.Contract.Contracts.IUnsealedMessageRetrieval>
    {
        /// <summary>
        /// The endpoint name selects a client endpoint from application configuration.
        /// </summary>
        public UnsealedMessageRetrievalProxy(string endpointName) : base(endpointName)
        {
            
        }

        public retrieveResponse1 retrieve(retrieveRequest request)
        {
            return Channel.retrieve(request);
        }
    }
}
