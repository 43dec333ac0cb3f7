/*
 * Response to the payload scheme activation, adding nothing to the inherited status and messages.
 */
namespace HIPS.P2P.Service.Contract.Directory.Configuration.Message
{
    using System.ServiceModel;

    [MessageContract(WrapperNamespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.DIRECTORY_CONFIGURATION_V1)]
    public class ActivatePayloadSchemeResponse : HIPS.P2P.Service.Contract.Common.Message.ResponseBase
    {
    }
}
