using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Message;
using HIPS.ServiceContracts.Hpii.DTO;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Hpii.Message
{
    /// <summary>
    /// Provides a search method based on a HPI-O or HPI-I identifier
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    public class HpiiIdentifierSearchRequest : RequestBase
    {
        /// <summary>
        /// Hospital Identifier
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public HospitalIdentifier Facility { get; set; }

        /// <summary>
        /// Identifier Query
        /// </summary>
        [MessageBodyMember(Order = 3)]
        [ObjectValidator, NotNullValidator]
        public IdentifierQuery Query { get; set; }
    }
}
