/*
 * Request that names a delegate by qualified identifier and sets an IsActive flag for it. The
 * identifier must be a 1 to 900 character absolute URI, and both members follow User at order 0.
 */
namespace HIPS.P2P.Service.Contract.Directory.Configuration.Message
{
	using System.ServiceModel;
	using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
	using HIPS.P2P.Service.Contract.Common.Validators;

	[MessageContract(WrapperNamespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.DIRECTORY_CONFIGURATION_V1)]
	public class ActivateDelegateRequest : HIPS.P2P.Service.Contract.Common.Message.RequestBase
	{

		[MessageBodyMember(Order = 1)]
		[StringLengthValidator(1, 900)]
		[UriValidator]
        public virtual string QualifiedIdentifier { get; set; }

        [MessageBodyMember(Order = 2)]
        public virtual bool IsActive { get; set; }

	}
}
