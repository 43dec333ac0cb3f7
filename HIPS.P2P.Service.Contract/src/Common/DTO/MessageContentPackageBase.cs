using System.Runtime.Serialization;
using HIPS.P2P.Service.Contract.Common.DTO;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{ 
    /// <summary>
    ///  Defines the MessageContentPackage(DTO)
    /// </summary>
    /// <remarks>
    /// HospitalCode and HospitalCodeSystem are not included in PersistedTO.
    /// This is because we only want to store the base64 encoded SecureEnvelope in the audit log.
    /// Runtime metadata is stored in the SealedMessage 
    /// </remarks>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(CdaMessageContentPackage)), KnownType(typeof(BinaryMessageContentPackage))]
    public abstract class MessageContentPackageBase
    {
    }
}
