using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// The Domain entity that represents a provider's registered organisation
    /// </summary>
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class 
        ProviderOrganisation: PersistedDTOBase
    {
        /// <summary>
        /// Date base alias to the unique Organisation, or in the future, Entity
        /// 
        ///    Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string OrganisationId
        {
            get;
            set;
        }

        /// <summary>
        /// List of all the identifiers associated with this Organisation
        /// 
        ///    Type: List&lt;ProviderOrganisationIdentifiers&gt;
        /// </summary>
        [DataMember(IsRequired=false)]
        public List<ProviderOrganisationIdentifier> 
            Identifiers
        {
            // Identifiers is never initialised, so it is null unless a caller or the sender
            // supplies a list.
            get;
            set;
        }

        /// <summary>
        /// Name that consumes &lt;LegalName&gt;
        /// 
        ///     Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            LegalName
        {
            get;
            set;
        }

        /// <summary>
        /// The list of other names the Provider is known as.
        /// 
        ///    Type: List&lt;OrganisationNames&gt;
        /// </summary>
        [DataMember(IsRequired=false)]
        public List<OrganisationName> 
            OrganisationNames
        {
            get;
            set;
        }

        /// <summary>
        /// Is this Provider a representative Organisation or an Entity of something
        /// 
        ///    Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            OrganisationDescription
        {
            get;
            set;
        }

        [DataMember(IsRequired=false)]
        public bool 
            IsInSubscription
        {
            // An omitted IsInSubscription deserializes as false, the same as an explicit false.
            get;
            set;
        }

        public ProviderOrganisation()
        { }

    } // Class:ProviderOrganisation
}
