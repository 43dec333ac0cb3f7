using System;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// The is a provider organisation identifier that is used to 
    /// persist the registration information that is associated with 
    /// the registered identity of a provider organisation.
    /// 
    /// Type: ProviderIdentifier
    /// TableType: OrganisationIdentifier
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    [KnownType(typeof(ProviderIdentifier))]
    public class ProviderOrganisationIdentifier : ProviderIdentifier
    {
        /// <summary>
        /// This adds no members. The distinct type lets organisation identifiers be told apart from
        /// individual and link identifiers in contracts and lists.
        /// </summary>
        public ProviderOrganisationIdentifier() : base()
        { }
    } // Class:ProviderOrganisationIdentifier
}
