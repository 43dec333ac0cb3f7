using System.Runtime.Serialization;
using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Message;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Hpii.Message
{
    /// <summary>
    /// Adds or edits a local provider. Only HospitalIdentifier and FamilyName carry validation.
    /// FamilyName must be 1 to 80 characters; all other strings are unchecked and may be null.
    /// </summary>
    public class AddEditLocalProviderRequest : RequestBase
    {
        /// <summary>
        /// The HIPS hospital identifier
        /// </summary>
        [MessageBodyMember( Order = 2)]
        [ObjectValidator( ValidateActualType = true), NotNullValidator]
        public HospitalIdentifier HospitalIdentifier { get; set; }

        /// <summary>
        /// The hospital's provider code 
        /// </summary>
        [MessageBodyMember(Order = 3)]
        public string LocalProviderCode { get; set; }

        /// <summary>
        /// HPI-I
        /// </summary>
        [MessageBodyMember(Order = 4)]
        public string Hpii { get; set; }

        /// <summary>
        /// Clinician Title
        /// </summary>
        [MessageBodyMember(Order = 5)]
        public string Title { get; set; }

        /// <summary>
        /// Clinician's family name
        /// </summary>
        [MessageBodyMember(Order = 6)]
        [DataMember( IsRequired = true)]
        [StringLengthValidator(1, 80)]
        public string FamilyName { get; set; }

        /// <summary>
        /// Clinican Given names
        /// </summary>
        [MessageBodyMember(Order = 7)]
        public string GivenNames { get; set; }

        /// <summary>
        /// Clinician Suffix
        /// </summary>
        [MessageBodyMember(Order = 8)]
        public string Suffix { get; set; }

        /// <summary>
        /// Authenticating the user's identity
        /// </summary>
        [MessageBodyMember(Order = 9)]
        public string IamProviderIdentifier { get; set; }
    }

    /// <summary>
    /// Has no payload; the outcome is carried only by the ResponseBase members.
    /// </summary>
    public class AddEditLocalProviderResponse : ResponseBase
    {
    }

}
