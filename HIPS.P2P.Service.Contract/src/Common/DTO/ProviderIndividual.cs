using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// Describes a healthcare personnel in a form that is deliverable over an enterprise
    /// maintenance service, I/O boundaries.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class ProviderIndividual: PersistedDTOBase
    {
        
        /// <summary>
        /// Database alias to the HPII.
        /// 
        ///    Type: string
        /// </summary>
        [DataMember(IsRequired = false)]
        public string IndividualId
        {
            // IndividualId is optional here, unlike on IndividualChange where it is required.
            // Receivers cannot assume it is present.
            get;
            set;
        }

        /// <summary>
        /// List of all the identifiers associated with this HPII.
        /// 
        ///    Type: List&lt;ProviderIndividualIdentifiers&gt;
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<ProviderIndividualIdentifier> Identifiers
        {
            // There is no constructor to initialise this or the other lists. Identifiers, Aliases,
            // Occupations and Contacts may all be null, whether the object was built locally or
            // received.
            get;
            set;
        }

        

        /// <summary>
        /// Consumes &lt;IndividualName&gt;
        /// 
        ///    Type: IndividualName
        /// </summary>
        [DataMember(IsRequired = false)]
        public IndividualName 
            Name
        {
            get;
            set;
        }

        /// <summary>
        /// List of alias names that are registered for the individual.
        /// 
        ///    Type: List&lt;IndividualNameAlias&gt;
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<IndividualNameAlias> 
            Aliases
        {
            get;
            set;
        }

        [DataMember(IsRequired = false)]
        public List<IndividualOccupation> 
            Occupations
        {
            get;
            set;
        }

        /// <summary>
        /// Collection of necessary ways to elecontact the individual.
        /// 
        ///    Type: List&lt;ElectronicContact&gt;
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<ElectronicContact> 
            Contacts
        {
            get;
            set;
        }



        /// <summary>
        /// 
        ///    Type: SEX
        /// </summary>
        [DataMember(IsRequired = false)]
        public Sex 
            Sex
        {
            // Sex is a reference type, so an omitted element leaves it null rather than a default
            // sex.
            get;
            set;
        }

        /// <summary>
        /// The date of birth of the individual.
        /// 
        ///    Type: DateTime
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime? DateOfBirth
        {
            get;
            set;
        }

        /// <summary>
        /// 
        /// 
        ///    Type: bool
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsInSubscription
        {
            // IsInSubscription is a non-nullable bool. An omitted element reads as false, so
            // "absent" and "false" are indistinguishable.
            get;
            set;
        }
     

    }//ProviderIndividual
    
}
