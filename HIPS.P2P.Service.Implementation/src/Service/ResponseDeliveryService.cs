/*
 * Exposes a response delivery operation that takes no input and does nothing.
 */
using HIPS.P2P.Service.Contract.Messaging.Delivery;

namespace HIPS.P2P.Service.Implementation.Service
{
    public class ResponseDeliveryService : ServiceBase<ResponseDeliveryService>, IResponseDeliveryService
    {
        #region IResponseDeliveryService Members

        public void DummyOperation()
        {
                        
        }

        #endregion
    }
}
