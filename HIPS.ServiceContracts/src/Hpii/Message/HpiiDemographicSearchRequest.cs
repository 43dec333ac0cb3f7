using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Message;
using HIPS.ServiceContracts.Hpii.DTO;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Hpii.Message
{
    /// <summary>
    /// Provides a search method based on demographic data supplied by a health entity
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    public class HpiiDemographicSearchRequest : RequestBase
    {
        /// <summary>
        /// Hospital Identifier
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public HospitalIdentifier Facility { get; set; }

        /// <summary>
        /// Demographic Query
        /// </summary>
        [MessageBodyMember(Order = 3)]
        [ObjectValidator, NotNullValidator]
        public DemographicQuery Query { get; set; }
    }
}
