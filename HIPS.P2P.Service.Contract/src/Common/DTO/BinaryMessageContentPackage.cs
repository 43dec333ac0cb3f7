using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// Message payload directed to the receiver
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownTypeAttribute(typeof(MessageContentPackageBase))]
    public class BinaryMessageContentPackage : MessageContentPackageBase
    {
        /// <summary>
        /// Gets or sets the universal name identifying a coding convention used for the content of the message payload
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(1, 900)]
        [UriValidator]
        public string PayloadScheme { get; set; }

        /// <summary>
        /// Gets or sets the binary representation of the message payload
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [ObjectValidator]
        public BinaryMessageContent Content { get; set; }
    }
}
