using HIPS.P2P.Service.Contract.Messaging.Receipt;

namespace HIPS.P2P.Service.Implementation.Service
{
    /// <summary>
    /// Endpoint that exists only so the receipt contract can be published.
    /// </summary>
    public class ResponseReceiptService : ServiceBase<ResponseReceiptService>, IResponseReceiptService
    {
        #region IResponseReceiptService Members

        public void DummyOperation()
        {
            // a blank operation for WS-Discovery to bind to...strange interface, but needed for full endpoint WSDL generation
        }

        #endregion
    }
}
