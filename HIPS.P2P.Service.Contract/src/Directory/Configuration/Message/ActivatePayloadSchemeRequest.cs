/*
 * Request that sets an IsActive flag for a payload scheme. Its identifier must be non-null, 1 to
 * 900 characters and an absolute URI; IsActive follows it as the second body member after User.
 */
namespace HIPS.P2P.Service.Contract.Directory.Configuration.Message
{
	using System.ServiceModel;
	using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
	using HIPS.P2P.Service.Contract.Common.Validators;

	[MessageContract(WrapperNamespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.DIRECTORY_CONFIGURATION_V1)]
	public class ActivatePayloadSchemeRequest : HIPS.P2P.Service.Contract.Common.Message.RequestBase
	{
		[MessageBodyMember(Order = 1)]
		[NotNullValidator]
		[StringLengthValidator(1, 900)]
		[UriValidator]
        public virtual string QualifiedIdentifier { get; set; }
        
		[MessageBodyMember(Order = 2)]
		[NotNullValidator]
        public virtual bool IsActive { get; set; }
	}
}
