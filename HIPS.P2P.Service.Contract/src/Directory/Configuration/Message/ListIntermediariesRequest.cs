/*
 * Request to list intermediaries; it carries nothing beyond the inherited user, which must be
 * present and valid.
 */
namespace HIPS.P2P.Service.Contract.Directory.Configuration.Message
{
    using System.ServiceModel;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using HIPS.P2P.Service.Contract.Common.Validators;

    [MessageContract(WrapperNamespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.DIRECTORY_CONFIGURATION_V1)]
    public class ListIntermediariesRequest : HIPS.P2P.Service.Contract.Common.Message.RequestBase
    {
    }
}
