/*
 * Request pairing a delegate's qualified identifier with an intermediary service endpoint. Both
 * are checked as 1 to 900 character absolute URIs, but IgnoreNulls lets the endpoint be omitted,
 * skipping its checks entirely.
 */
namespace HIPS.P2P.Service.Contract.Directory.Configuration.Message
{
	using System.ServiceModel;
	using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
	using HIPS.P2P.Service.Contract.Common.Validators;

	[MessageContract(WrapperNamespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.DIRECTORY_CONFIGURATION_V1)]
	public class MediateDelegateRequest : HIPS.P2P.Service.Contract.Common.Message.RequestBase
	{

		[MessageBodyMember(Order = 1)]
		[StringLengthValidator(1, 900)]
		[UriValidator]
        public virtual string QualifiedIdentifier { get; set; }

		[MessageBodyMember(Order = 2)]
		[IgnoreNulls]
		[StringLengthValidator(1, 900)]
		[UriValidator]
        public virtual string IntermediaryServiceEndpointUri { get; set; }
	}
}
