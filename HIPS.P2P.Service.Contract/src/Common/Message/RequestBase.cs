/*
 * Base for every request message, supplying the calling user as the first body member.
 */
namespace HIPS.P2P.Service.Contract.Common.Message
{
    using System.ServiceModel;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using HIPS.P2P.Service.Contract.Common.DTO.UserIdentity;
    using HIPS.P2P.Service.Contract.Common.DTO;

    [MessageContract(WrapperNamespace = HIPS.P2P.Service.Contract.Common.Constants.ServiceNamespace.COMMON_V1)]
    public abstract class RequestBase
    {
    	/// <summary>
    	/// Validation fails when User is null, and ValidateActualType makes the object validator
    	/// apply the rules of the runtime subclass rather than only those of UserBase.
    	/// </summary>
    	[MessageBodyMember(Order=0)]
		[NotNullValidator]
		[ObjectValidator(ValidateActualType = true)]
        public virtual UserBase User { get; set; }
    }
}
