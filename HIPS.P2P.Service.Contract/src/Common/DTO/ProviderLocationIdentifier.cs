using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HIPS.P2P.Service.Contract.Common.DTO;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///     Data transfer object providing a unique provider location identifier.
    ///     Example provider location identifiers include a HPI-O provider location and Medicare provider number
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(PersistedDTOBase)), KnownType(typeof(ProviderIdentifier))]
    public class ProviderLocationIdentifier : ProviderIdentifier
    {
    }
}
