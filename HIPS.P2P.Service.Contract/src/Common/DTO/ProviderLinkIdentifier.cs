using System;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// 
    /// The is a provider link identifier that is used to 
    /// persist the registration information that is associated with 
    /// the identity of a provider-location-personnel grouping.
    /// 
    /// Type: ProviderIdentifier
    /// TableType:LinkIdentifier
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    [KnownType(typeof(ProviderIdentifier))]
    public class ProviderLinkIdentifier : ProviderIdentifier
    {   
        /// <summary>
        /// This adds no members. The separate type ties these identifiers to a link rather than to
        /// an individual, organisation or location.
        /// </summary>
        public ProviderLinkIdentifier() : base()
        { }
    } // Class:ProviderLinkIdentifier

}
