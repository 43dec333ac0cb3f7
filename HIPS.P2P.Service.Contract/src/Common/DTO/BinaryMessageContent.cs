using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;
namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///  The binary representation of the message payload
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    public class BinaryMessageContent
    { 
        /// <summary>
        /// Gets or sets the binary representation of the message payload
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        public byte[] Payload { get; set; }
    }
}
