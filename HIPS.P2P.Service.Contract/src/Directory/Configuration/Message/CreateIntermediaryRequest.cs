/*
 * Request carrying a new intermediary; the object is required and its own validation attributes
 * are applied through ObjectValidator.
 */
namespace HIPS.P2P.Service.Contract.Directory.Configuration.Message
{
	using System.ServiceModel;
	using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

	[MessageContract(WrapperNamespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.DIRECTORY_CONFIGURATION_V1)]
	public class CreateIntermediaryRequest : HIPS.P2P.Service.Contract.Common.Message.RequestBase
	{
		[MessageBodyMember(Order = 1)]
		[NotNullValidator]
		[ObjectValidator]
        public virtual HIPS.P2P.Service.Contract.Common.DTO.Intermediary Intermediary { get; set; }
	}
}
