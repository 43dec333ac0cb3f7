using System.ServiceModel;
using HIPS.ServiceContracts.Common.DTO.Views;

namespace HIPS.ServiceContracts.Common.Message
{
    /// <summary>
    /// Base of the response messages that return a PCEHR view: the view data and the profile of
    /// the individual whose record it is.
    /// </summary>
    /// <typeparam name="T">The type of the view.</typeparam>
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Namespace)]
    public abstract class DataViewResponseBase<T> : DataResponseBase<T>
    {
        /// <summary>
        /// Gets or sets the profile of the individual whose record the view is from.
        /// </summary>
        [MessageBodyMember(Order = 4)]
        public IndividualProfile Individual { get; set; }
    }
}
