using System.ServiceModel;
using HIPS.ServiceContracts.Common.DTO.UserIdentity;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Common.Message
{
    /// <summary>
    /// Base of every request message: the user the request is made for.
    /// </summary>
    [MessageContract(WrapperNamespace = Constants.ServiceContracts.Namespace)]
    public abstract class RequestBase
    {
        /// <summary>
        /// Gets or sets the user the request is made for. Order 0 puts it first in every request
        /// body; it is validated by the rules of its actual user type.
        /// </summary>
        [MessageBodyMember(Order = 0)]
        [NotNullValidator]
        [ObjectValidator(ValidateActualType = true)]
        public UserBase User { get; set; }
    }
}
