using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Defines the PersistedDTO data transfer object(DTO)
    /// </summary>
    /// <remarks>HospitalCode and HospitalCodeSystem are not included in PersistedTO.
    /// This is because we only want to store the base64 encoded SecureEnvelope in the audit log.
    /// Runtime metadata is stored in the SealedMessage
    /// </remarks>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    public abstract class PersistedDTOBase
    {
        /// <summary>
        /// Gets or sets the timestamp for DataTransferObject persistence and auditing purposes.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        [NotNullValidator(Negated = true)]
        public DateTime? Timestamp { get; set; }
    }
}
