/*
 * Generic response base adding a typed Data body member; Order 3 places it after the status and
 * messages that ResponseBase orders 1 and 2.
 */
namespace HIPS.P2P.Service.Contract.Common.Message
{
    using System.ServiceModel;
    
    [MessageContract(WrapperNamespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.COMMON_V1)]
    public abstract class DataResponseBase<T> : ResponseBase
    {
        public DataResponseBase()
        {

        }

        [MessageBodyMember(Order = 3)]
        public virtual T Data { get; set; }
    }
}
