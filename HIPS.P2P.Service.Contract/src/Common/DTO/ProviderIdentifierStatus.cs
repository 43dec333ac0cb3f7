/*
 * Pairs a provider identifier status code with its description as a data contract. Both members
 * are required, so deserialization fails if either element is missing.
 */
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class 
        ProviderIdentifierStatus:PersistedDTOBase
    {

        [DataMember(IsRequired=true)]
        public string 
            Code
        {
            get;
            set;
        }

        [DataMember(IsRequired=true)]
        public string 
            Description
        {
            get;
            set;
        }

    } //ProviderIdentifierStatus
    
}
