using System;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// 
    /// The is a provider personnel identifier that is used to 
    /// persist the registration information that is associated with 
    /// the identity of a provider individual.
    /// 
    /// Type: ProviderIdentifier
    /// TableType:IndividualIdentifier
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    [KnownType(typeof(ProviderIdentifier))]
    public class ProviderIndividualIdentifier : ProviderIdentifier
    {

        /// <summary>
        /// This adds no members. The separate type keeps individual identifiers distinct from
        /// organisation and link identifiers.
        /// </summary>
        public ProviderIndividualIdentifier() : base()
        { }
    } // Class:ProviderIndividualIdentifier

}
