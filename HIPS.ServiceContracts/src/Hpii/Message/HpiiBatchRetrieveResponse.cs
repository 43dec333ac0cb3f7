using System.ServiceModel;
using HIPS.ServiceContracts.Common.Message;
using HIPS.ServiceContracts.Hpii.DTO;

namespace HIPS.ServiceContracts.Hpii.Message
{
    /// <summary>
    /// Provides a call that allows an external system to retrieve the results of a previous HPI-I batch submit query.
    /// </summary>
    public class HpiiBatchRetrieveResponse : DataResponseBase<BatchRetrieveResult>
    {
    }
}
