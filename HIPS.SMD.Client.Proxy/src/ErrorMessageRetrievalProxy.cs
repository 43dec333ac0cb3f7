/*
 * Sends error message retrieval requests unchanged over a WCF channel whose endpoint comes from
 * configuration.
 */
using System.ServiceModel;
using HIPS.SMD.Service.Contract.Contracts;
using HIPS.SMD.Service.Contract.Types.Error;

namespace HIPS.SMD.Client.Proxy
{
    public class ErrorMessageRetrievalProxy : ClientBase<IErrorMessageRetrieval>
    {
        /// <summary>
        /// endpointName must match a client endpoint in the application's WCF configuration.
        /// </summary>
        public ErrorMessageRetrievalProxy(string endpointName) : base(endpointName) {}

        public retrieveResponse1 retrieve(retrieveRequest request)
        {
            return Channel.retrieve(request);
        }
    }
}
