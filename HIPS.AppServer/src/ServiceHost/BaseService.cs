using System.ServiceModel;
using HIPS.AppServer.ServiceHost.Mapping;
using HIPS.ServiceContracts.Common.Fault;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.AppServer.ServiceHost
{
    /// <summary>
    /// The base of the HIPS services: the validation of a request against the validation
    /// attributes of its contract. The user of a request is mapped to the HIPS user details and
    /// exceptions to typed faults by the profiles of <see cref="ObjectMapper"/> (UserProfile,
    /// FaultProfile).
    /// </summary>
    public abstract class BaseService
    {
        /// <summary>
        /// Validates a request with the validators its type declares, its nested objects
        /// included; on failure a FaultException of InvalidRequestFault carries one message per
        /// failed rule. An empty ruleset uses the default rules.
        /// </summary>
        /// <param name="target">The request.</param>
        /// <param name="ruleset">The ruleset to validate with.</param>
        protected void ValidateRequest(object target, string ruleset = "")
        {
            var validator = new ObjectValidator(ValidationFactory.DefaultCompositeValidatorFactory, ruleset);
            var valResults = validator.Validate(target);

            if (!valResults.IsValid)
            {
                throw ObjectMapper.Map<FaultException<InvalidRequestFault>>(valResults);
            }
        }
    }
}
