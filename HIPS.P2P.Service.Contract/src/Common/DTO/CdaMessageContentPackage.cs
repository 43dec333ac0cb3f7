using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// Finalised CDA message that will be passed to the receiver
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownTypeAttribute(typeof(MessageContentPackageBase))]
    public class CdaMessageContentPackage : MessageContentPackageBase
    {
        /// <summary>
        /// Gets or sets the binary representation of the message content portion of a CDA locally sent message.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [ObjectValidator(ValidateActualType = true)]
        public CdaMessageContent Content { get; set; }

        /// <summary>
        /// Gets or sets identifier naming scheme used for the document stored in the binary field. 
        /// One of the resulting values following the sending endpoint CDA transform. The hospital_code_system attribute will be mutually exclusive from the CDA AOST.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(1, 20)]
        public string HospitalCodeSystem { get; set; }

        /// <summary>
        /// Gets or sets local code of the sending organisation as represented in the CDA transform. The hosptial code attribute will be mutually exclusive from the CDA AOST
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(1, 64)]
        public string HospitalCode { get; set; }
    }
}
