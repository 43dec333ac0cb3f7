using System.ServiceModel;

namespace HIPS.ServiceContracts.Common.Message
{
    /// <summary>
    /// Base of the response messages that return data.
    /// </summary>
    /// <typeparam name="T">The type of the data.</typeparam>
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Namespace)]
    public abstract class DataResponseBase<T> : ResponseBase
    {
        /// <summary>
        /// Gets or sets the data returned. Order 3 follows Status and Messages.
        /// </summary>
        [MessageBodyMember(Order = 3)]
        public T Data { get; set; }
    }
}
