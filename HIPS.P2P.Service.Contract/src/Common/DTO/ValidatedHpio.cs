using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// The domain entity that represents an organisation/entity that the 
    /// Health Care Provider Directory has registered as a unique identifier.
    /// 
    /// NOTE: If the Health Care Provider Directory every introduces a new type of identifier class
    /// aside from the HPI-O this class will need to be refactored so that the generic implementation
    /// is extracted out.
    /// </summary>
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    public class ValidatedHpio
    {

        /// <summary>
        /// ValidatedHpio does not derive from PersistedDTOBase, so it carries none of that base's
        /// persisted members. The list set here exists only for locally constructed instances.
        /// </summary>
        public ValidatedHpio()
        {
            this.Identifiers = new List<ProviderOrganisationIdentifier>();
        }

        /// <summary>
        /// Identifiers is required on the wire. An empty list satisfies that, but a received object
        /// created without running the constructor can still hold null if the element was nil.
        /// </summary>
        [DataMember(IsRequired = true)]
        public  List<ProviderOrganisationIdentifier> Identifiers
        {
            get;
            set;
        }


        [DataMember(IsRequired=false)]
        public string
            CurrentLegalName
        {
            get;
            set;
        }

        [DataMember(IsRequired=false)]
        public string
            RegisteredLegalName
        {
            get;
            set;
        }
        
        [DataMember(IsRequired=false)]
        public string 
            RegisteredAbn
        {
            get;
            set;
        }

        [DataMember(IsRequired=false)]
        public string 
            RegisteredAcn
        {
            get;
            set;
        }

        /// <summary>
        /// Status is optional and may be null. Each entry in Identifiers also carries its own
        /// Status, and nothing here keeps the two in step.
        /// </summary>
        [DataMember(IsRequired=false)]
        public ProviderIdentifierStatus 
            Status
        {
            get;
            set;
        }

        [DataMember(IsRequired = false)]
        public string Value
        {
            get;
            set;
        }

        /// <summary>
        /// DateLastValidated is null when no validation time was supplied, not a minimum date.
        /// </summary>
        [DataMember(IsRequired=false)]
        public Nullable<DateTime> 
            DateLastValidated
        {
            get;
            set;
        }

    }

}
