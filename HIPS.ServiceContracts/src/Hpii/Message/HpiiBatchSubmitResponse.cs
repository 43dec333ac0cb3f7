using System.ServiceModel;
using HIPS.ServiceContracts.Common.Message;
using HIPS.ServiceContracts.Hpii.DTO;

namespace HIPS.ServiceContracts.Hpii.Message
{
    /// <summary>
    /// Provides a call that allows an external system to issue one or more HPI-I look-up queries
    /// Returns the identifier associated with the submit query that is used to retrieve the batch results via the HpiiBatchRetrieveRequest service.
    /// </summary>
    public class HpiiBatchSubmitResponse : DataResponseBase<BatchSubmitResult>
    {
    }
}
