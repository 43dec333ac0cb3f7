using System.ServiceModel;
using HIPS.Decrypter.Service.Contract.Contracts;
using Smr = HIPS.Decrypter.Service.Contract.Types.Smr;

namespace HIPS.Decrypter.Service.Implementation.Services
{
    /// <summary>
    /// Client of the Sealed Message Retrieval service, on the client endpoint configured for its
    /// contract.
    /// </summary>
    public class SealedMessageRetrievalClient : ClientBase<ISealedMessageRetrieval>
    {
        /// <summary>
        /// Retrieves stored sealed messages, up to the limit given.
        /// </summary>
        /// <param name="retrieve">The retrieve request body.</param>
        /// <returns>The retrieve response body.</returns>
        public Smr.retrieveResponse retrieve(Smr.retrieve retrieve)
        {
            return Channel.retrieve(new Smr.retrieveRequest(retrieve)).retrieveResponse;
        }
    }
}
