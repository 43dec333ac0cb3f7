using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Hpii.Message
{
    /// <summary>
    /// Provides a call that allows an external system to retrieve the results of a previous HPI-I batch submit query.
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    public class HpiiBatchRetrieveRequest : RequestBase
    {
        /// <summary>
        /// Hospital Identifier
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public HospitalIdentifier Facility { get; set; }

        /// <summary>
        /// Batch Identifier
        /// </summary>
        [MessageBodyMember(Order = 3)]
        [StringLengthValidator(1, 36)]
        public string BatchIdentifier { get; set; }
    }
}
