/*
 * Defines a request naming the hospital whose local providers are to be listed; the hospital
 * identifier must be non-null and is validated by its runtime type.
 */
using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Hpii.Message
{
    [ServiceKnownType(typeof(RequestBase))]
    public class ListLocalProviderRequest : RequestBase
    {
        /// <summary>
        /// The HIPS hospital identifier
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public HospitalIdentifier HospitalIdentifier { get; set; }
    }
}
