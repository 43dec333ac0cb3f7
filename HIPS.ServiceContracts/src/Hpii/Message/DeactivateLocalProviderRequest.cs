using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Hpii.Message
{
    /// <summary>
    /// Deactivates a local provider. LocalProviderCode must be 1 to 256 characters. DeactivatedDate
    /// may be null; IgnoreNulls skips its validators when it is.
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    public class DeactivateLocalProviderRequest : RequestBase
    {
        /// <summary>
        /// The HIPS hospital identifier
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public HospitalIdentifier HospitalIdentifier { get; set; }

        /// <summary>
        /// The hospital's provider code 
        /// </summary>
        [MessageBodyMember(Order = 3)]
        [DataMember(IsRequired = true)]
        [StringLengthValidator(1, 256)]
        public string LocalProviderCode { get; set; }

        /// <summary>
        /// This specifies the deactivated date of the clinician, which must be less than or equal to today's date.
        /// </summary>
        [MessageBodyMember(Order = 4)]
        [IgnoreNulls]
        public DateTime? DeactivatedDate { get; set; }
    }

    /// <summary>
    /// Has no payload; the outcome is carried only by the ResponseBase members.
    /// </summary>
    public class DeactivateLocalProviderResponse : ResponseBase
    {
    }
}
