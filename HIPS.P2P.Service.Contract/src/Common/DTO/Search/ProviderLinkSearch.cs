/*
 * Search by link identifier only, checked against the ProviderIdentifierSearch length limits when
 * it is present.
 */
namespace HIPS.P2P.Service.Contract.Common.DTO.Search
{
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://contracts.example/2014/03")]
    public class ProviderLinkSearch
    {
        [DataMember(IsRequired = false)]
        [IgnoreNulls]
        [ObjectValidator]
        public ProviderIdentifierSearch LinkIdentifier { get; set; }
    }
}
