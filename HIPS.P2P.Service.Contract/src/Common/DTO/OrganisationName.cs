using System;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// This shares its member layout with IndividualNameAlias but marks every member optional.
    /// Value and KnownAsURI may therefore be absent here while they are required on the alias.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class OrganisationName : PersistedDTOBase
    {        
        /// <summary>
        /// Is there a safe default to value if we do not provide this during persistence.
        /// This value is intended to be chained.
        /// 
        ///     Type: string
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Value
        {
            get;
            set;
        }

        /// <summary>
        /// URI for the KnownAsCode
        /// 
        ///     Type: string
        /// </summary>
        [DataMember(IsRequired = false)]
        public string KnownAsURI
        {
            get;
            set;
        }

        /// <summary>
        /// Identifier for a choice of name for a MEP.
        /// 
        ///     Type: string
        /// </summary>
        [DataMember(IsRequired = false)]
        public string KnownAsCode
        {
            get;
            set;
        }

        /// <summary>
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired = false)]
        public string KnownAsDisplayName
        {
            get;
            set;
        }

    } // Class:OrganisationName
}
