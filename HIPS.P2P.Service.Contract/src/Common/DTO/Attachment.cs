using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Defines the Attachment data tranfer object(DTP)
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    public class Attachment
    {
        /// <summary>
        ///     Gets or sets the name of the Attachment.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        [StringLengthValidator(1, 100)]
        public String Name { get; set; }

        /// <summary>
        ///     Gets or sets the Attachment as an array of bytes.
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator]
        public byte[] Payload { get; set; }
    }
}
