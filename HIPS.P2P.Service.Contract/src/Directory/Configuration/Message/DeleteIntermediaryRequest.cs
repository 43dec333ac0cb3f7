/*
 * Request naming an intermediary by its service endpoint, which must be non-null, 1 to 900
 * characters long and an absolute URI.
 */
namespace HIPS.P2P.Service.Contract.Directory.Configuration.Message
{
	using System.ServiceModel;
	using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
	using HIPS.P2P.Service.Contract.Common.Validators;

	[MessageContract(WrapperNamespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.DIRECTORY_CONFIGURATION_V1)]
    public class DeleteIntermediaryRequest : HIPS.P2P.Service.Contract.Common.Message.RequestBase
	{
		[MessageBodyMember(Order = 1)]
  		[NotNullValidator]
		[StringLengthValidator(1, 900)]
		[UriValidator]
        public virtual string ServiceEndpointUri { get; set; }
	}
}
